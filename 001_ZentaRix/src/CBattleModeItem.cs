/*
 * Builds one row of the attack-mode picker. It derives from UIListItem directly rather than
 * CSelectItemParent, so it wires its own widgets and selection sprite. Awake finds child widgets
 * by name, routes both the row button and the inner "b1" button to OnClickSelect, and binds the
 * "ss_icon" sprite to an icon helper. OnInitItem turns the row index into a TAttactMode and fills
 * the name, description and icon for that mode. Clicking applies the mode to the local user entity
 * and closes the select window.
 */
using UnityEngine;
using Common;

class CBattleModeItem : UIListItem
{
	private UISprite m_Select;
	private UILabel m_Name;
	private UILabel m_Level;
	private GameObject m_Item;
	private UISprite m_Icon;
	/// <summary>
	/// Icon helper created with the row; Awake binds it to the "ss_icon" sprite, and OnInitItem
	/// sets the icon through it.
	/// </summary>
	UIIconBaseEx m_IconBase = new UIIconBaseEx();
	/// <summary>
	/// Mode this row stands for; OnClickSelect writes it to the player.
	/// </summary>
	private TAttactMode m_AttactMode;

	private void Awake()
	{
		m_Select = ObjectCommon.GetChildUISprite (gameObject , "ss1");

		UIButton btn = gameObject.GetComponent<UIButton>();
		if(null != btn)
		{
			EventDelegate.Set(btn.onClick , OnClickSelect);
		}

        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l_name");
        m_Level = ObjectCommon.GetChildUILabel(gameObject, "l_lv");

        m_Item = ObjectCommon.GetChild(gameObject, "it", false);
		if(null != m_Item)
		{
			Transform tran = m_Item.transform;
			if( tran == null )
				return;
			// Every child of "it" is hidden first, so only the children reactivated below ("b1",
			// "ss_icon") stay visible inside it.
			for(int i = 0 ; i < tran.childCount ; ++ i)
			{
				GameObject go = tran.GetChild(i).gameObject;
				if( null == go )
					continue;
				go.gameObject.SetActive(false);
			}

			btn = ObjectCommon.GetChildUIButton(m_Item , "b1");
			if(null != btn)
			{
				btn.gameObject.SetActive(true);
				EventDelegate.Set(btn.onClick , OnClickSelect);
			}

			m_Icon = ObjectCommon.GetChildUISprite(m_Item , "ss_icon");
			if( null != m_Icon && null != m_IconBase )
			{
				m_Icon.gameObject.SetActive(true);
				m_IconBase.SetSprite(m_Icon);
			}		

			// These lookups start from the row root, not from "it", yet they run only when "it"
			// exists.
			GameObject child = ObjectCommon.GetChild(gameObject , "ss_bkg" , false);
			if( null != child )
			{
				child.gameObject.SetActive(true);
			}

			child = ObjectCommon.GetChild(gameObject , "ss_class" , false);
			if( null != child )
			{
				child.gameObject.SetActive(true);
			}

			ExUICheckbox check = ObjectCommon.GetChildCheckBox(gameObject , "ch_select");
			if( null != check)
			{
				check.gameObject.SetActive(false);
			}
		}
	}

	private void OnDestroy()
	{
        m_Select = null;
        m_Name = null;
        m_Level = null;
        m_Item = null;
        if (null != m_IconBase)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;
        m_Icon = null;
	}

	public override void OnInitItem()
	{
		// Only indexes 0 to 3 are cast to a mode. Any other index keeps the previous m_AttactMode,
		// which on a fresh row is the enum's zero value.
		if(mIndex > -1 && mIndex < 4)
			m_AttactMode = (TAttactMode)mIndex;
		switch(m_AttactMode)
		{
		case TAttactMode.Peace:
			if(null != m_Name)
				m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceModeName");
			if( null != m_IconBase )
				m_IconBase.SetIcon("item_03" , "PK3" , DefaultIconType.DIT_Item);
			if(null != m_Level)
				m_Level.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceModeDesc");
			break;
		case TAttactMode.AllKill:
			if(null != m_Name)
				m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("KillModeName");
			if( null != m_IconBase )
				m_IconBase.SetIcon("item_03" , "PK1" , DefaultIconType.DIT_Item);
			if(null != m_Level)
				m_Level.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("KillModeDesc");
			break;
		case TAttactMode.Guide:
			if(null != m_Name)
				m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildModeName");
			if( null != m_IconBase )
				m_IconBase.SetIcon("item_03" , "PK2" , DefaultIconType.DIT_Item);
			if(null != m_Level)
				m_Level.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildModeDesc");
			break;
		case TAttactMode.Camp:
			if(null != m_Name)
				m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CampModeName");
			if( null != m_IconBase )
				m_IconBase.SetIcon("item_03" , "PK4" , DefaultIconType.DIT_Item);
			if(null != m_Level)
				m_Level.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CampModeDesc");
			break;
		// A value outside the four named modes shows the peace texts and icon.
		default:
			if(null != m_Name)
				m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceModeName");
			if( null != m_IconBase )
				m_IconBase.SetIcon("item_03" , "PK3" , DefaultIconType.DIT_Item);
			if(null != m_Level)
				m_Level.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceModeDesc");
			break;
		}
		
		if(mSelectIndex == mIndex)
			SetSelect(true);
		else
			SetSelect(false);
	}

	public override void SetSelect(bool state)
	{
		if(null != m_Select)
         m_Select.gameObject.SetActive(state);
	}

	void OnClickSelect()
	{
		T3GameClient.UserEntity player = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
		if(null == player)
		{
			// Without a user entity the window still closes, and no mode is applied.
			GameUIManager.instance.CloseWindowToRollback( "skill_select_panel" );
			return;
		}

		int nAttackMode = (int)m_AttactMode;

		// The stored default and the live mode both receive the same value.
		player.DefaultAttackMode = nAttackMode;
		player.SetAttackMode(nAttackMode);

		GameUIManager.instance.CloseWindowToRollback( "skill_select_panel" );
	}
}
