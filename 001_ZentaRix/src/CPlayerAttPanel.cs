/*
 * Shows another player's profile: equipment and fashion slots, name, ID, title, guild, camp, VIP,
 * level, HP/MP, battle score and a tabbed list of properties. Most values come from
 * OtherCharManager, and friend status comes from PlayerMenuManager. OnReflectionInit binds the
 * slot widgets through the index tables and wires the buttons and tabs. OnShow fills the slots and
 * labels, selects the main-property tab, subscribes to the friend and avatar events, and renders
 * the character into the avatar sprite that Awake created. OnClose undoes the subscriptions and
 * clears the character, and OnRemove drops the widget references. The property list reuses
 * PlayerProItem rows cloned from m_Templete and adds rows only when a longer type list is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;
using GalsaTix;
using LorvoNor;

#region 玩家信息面
class CPlayerAttPanel : GameUIPanelBase
{
    public GameObject m_equipObj;
    public GameObject m_fashionObj;
    /// <summary>
    /// Scene widgets for equipment, indexed by the widget number stored in mEquipItemIndex rather
    /// than by equipment slot.
    /// </summary>
    public GameObject[] m_EquipItem;
    public GameObject[] m_FashionItem;

    /// <summary>
    /// Has one entry per equipment slot, so its length matches mEquipItemIndex. An entry is null
    /// where the table holds -1 or an out-of-range number, or where the widget object is missing.
    /// </summary>
    private UIGameItemEx2[] m_EquipUIItem;
    /// <summary>
    /// Has one entry per fashion slot, with the same length as mFashionIndex. An entry stays null
    /// when its table value is out of range or its widget object is missing.
    /// </summary>
    private UIGameItemEx2[] m_FashionUIItem;

    public UILabel m_Power;

    public UIButton m_Fashion;
    public UIButton m_Back;

    public UILabel m_Name;
    public UILabel m_ID;
    public UILabel m_Name2;
    public UILabel m_Group;
    public UILabel m_Camp;
    public UIButton m_AddFriend;

    public UILabel m_Vip;
    public UILabel m_ExpLabel;
    public UILabel m_ZQLabel;
    public UILabel m_XQLabel;
    public UILabel m_QXLabel;
    public UILabel m_MFLabel;
    public ExUITab m_MainProTab;
    public ExUITab m_BaseProTab;
    public ExUITab m_ElementProTab;

    public UIScrollView m_List;
    public GameObject m_Templete;

    /// <summary>
    /// Stays null if Awake cannot find "cAnchor/Window". The avatar event handlers check for that
    /// null before using it.
    /// </summary>
    private UISlicedSprite mAvatarSprite = null;

    /// <summary>
    /// Rows built by PlushProList; it is kept across tab switches so rows are reused instead of
    /// cloned again.
    /// </summary>
    private List<PlayerProItem> m_PlayerProItemList = new List<PlayerProItem>();
    //装备的index和前端的对应
    private int[] mEquipItemIndex = 
    {
        5, 6, -1, -1, -1,
        7, 8, 2, 
        -1, 9, -1, 1, 
        0, 3, -1, 10, -1, -1, 4
    };
    //时装的Index对应表
    private int[] mFashionIndex = 
    {
        2, 3, 
        0,1
    };
    //主属性
    private CharPropertyType[] m_MainProType =
{
            CharPropertyType.CPT_Str,
            CharPropertyType.CPT_Wis,
            CharPropertyType.CPT_Sta,
            CharPropertyType.CPT_Spr,
            CharPropertyType.CPT_Con
        };
    //基础属性
    private CharPropertyType[] m_BaseProType =
        {
            CharPropertyType.CPT_PAPhyAttack,
            CharPropertyType.CPT_PAMagAttack,
            CharPropertyType.CPT_PDefence,
            CharPropertyType.CPT_MDefence,
            CharPropertyType.CPT_PhyDodge,
            CharPropertyType.CPT_MagDodge,
            CharPropertyType.CPT_PhyAccurate,
            CharPropertyType.CPT_MagAccurate,
            CharPropertyType.CPT_PAPhyBonus,
            CharPropertyType.CPT_PAMagBonus,
            CharPropertyType.CPT_PABreak,
            CharPropertyType.CPT_PAParry,
            CharPropertyType.CPT_PAHealInc
        };
    //元素属性
    private CharPropertyType[] m_ElementProType =
        {
            CharPropertyType.CPT_AtkIce,
            CharPropertyType.CPT_AtkPoison,
            CharPropertyType.CPT_AtkElectricity,
            CharPropertyType.CPT_AtkFire,
            CharPropertyType.CPT_AtkWind,
            CharPropertyType.CPT_AtkSoil,
            CharPropertyType.CPT_ResistantIce,
            CharPropertyType.CPT_ResistantPoison,
            CharPropertyType.CPT_ResistantElect,
            CharPropertyType.CPT_ResistantFire,
            CharPropertyType.CPT_ResistantWind,
            CharPropertyType.CPT_ResistantSoil,
        };
    void Awake()
    {
        // Without this window node nothing else in Awake runs, so no avatar sprite is registered.
        GameObject windows = ObjectCommon.GetChild(base.gameObject, "cAnchor/Window", false);
        if (windows == null)
        {
            return;
        }
        mAvatarSprite = ObjectCommon.AddChildComponent<UISlicedSprite>(windows, "Equip/Renwuguadian");
        // Registers the sprite with AvatarManager under the key "playerAvatar". OnShow and
        // OnOpenAvatar later generate the character into this same sprite.
        AvatarManager.GetInstance().AddUserAvatarSprite(mAvatarSprite, "playerAvatar", true);
    }
    /// <summary>
    /// Maps each equipment slot i to widget mEquipItemIndex[i]. For example, slot 0 maps to
    /// m_EquipItem[5], slot 7 to m_EquipItem[2], and slot 2 holds -1 so it gets no widget. Fashion
    /// slots are handled the same way through mFashionIndex. It then sets the panel to its starting
    /// view and hooks up the buttons and tabs.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        //装备item		
        if (m_EquipItem != null)
        {
            // The array is sized by the table, not by the widget count, so FlushBaseInfo can index
            // it directly by slot number.
            int equipLen = mEquipItemIndex.Length;

            m_EquipUIItem = new UIGameItemEx2[equipLen];

            GameObject tempobj = null;
            for (int i = 0; i < equipLen; ++i)
            {
                // Skips -1 entries and numbers beyond the widget array, which leaves those slots
                // null so later loops skip them.
                if (mEquipItemIndex[i] >= m_EquipItem.Length || mEquipItemIndex[i] < 0)
                {
                    m_EquipUIItem[i] = null;
                    continue;
                }

                tempobj = m_EquipItem[mEquipItemIndex[i]];
                if (tempobj == null)
                {
                    continue;
                }
                // Adds the item component when the prefab lacks one, so every bound widget can
                // show an item and report clicks.
                if (tempobj.GetComponent<UIGameItemEx2>() == null)
                {
                    tempobj.AddComponent<UIGameItemEx2>();
                }
                m_EquipUIItem[i] = tempobj.GetComponent<UIGameItemEx2>();
                if (m_EquipUIItem[i] == null)
                {
                    continue;
                }

                // A click on a filled slot opens its tooltip through OnEquipItemClicked.
                m_EquipUIItem[i].SetOnClicked(OnEquipItemClicked);
            }
        }

        //时装item
        if (m_FashionItem != null)
        {
            int fashionLen = mFashionIndex.Length;

            m_FashionUIItem = new UIGameItemEx2[fashionLen];

            GameObject tempobj = null;
            for (int i = 0; i < fashionLen; ++i)
            {
                // For example, fashion slot 0 uses m_FashionItem[2] and slot 2 uses
                // m_FashionItem[0]. Out-of-range entries keep the array's default null.
                if (mFashionIndex[i] >= m_FashionItem.Length || mFashionIndex[i] < 0)
                {
                    continue;
                }
                tempobj = m_FashionItem[mFashionIndex[i]];
                if (tempobj == null)
                {
                    continue;
                }

                if (tempobj.GetComponent<UIGameItemEx2>() == null)
                {
                    tempobj.AddComponent<UIGameItemEx2>();
                }
                m_FashionUIItem[i] = tempobj.GetComponent<UIGameItemEx2>();
                if (m_FashionUIItem[i] == null)
                {
                    continue;
                }

                m_FashionUIItem[i].SetOnClicked(OnFashionItemClicked);

            }
        }

        // Starts in the equipment view: the equipment group and the fashion button are shown, and
        // the back button and fashion group are hidden. OnFashionClicked and OnBackClicked swap
        // these four states.
        if (m_equipObj != null)
        {
            m_equipObj.SetActive(true);
        }
        if (m_Fashion != null)
        {
            m_Fashion.gameObject.SetActive(true);
        }
        if (m_Back != null)
        {
            m_Back.gameObject.SetActive(false);
        }
        if (m_fashionObj != null)
        {
            m_fashionObj.SetActive(false);
        }

        if (m_Fashion != null)
        {
            // EventDelegate.Set replaces the button's existing handlers, so the panel does not
            // stack duplicate handlers when it is set up again.
            EventDelegate.Set(m_Fashion.onClick, OnFashionClicked);
        }
        if (m_Back != null)
        {
            EventDelegate.Set(m_Back.onClick, OnBackClicked);
        }

        if (m_MainProTab != null)
        {
            m_MainProTab.OnClickHandler = OnClickMainProTab;
        }
        if (m_BaseProTab != null)
        {
            m_BaseProTab.OnClickHandler = OnClickBaseProTab;
        }
        if (m_ElementProTab != null)
        {
            m_ElementProTab.OnClickHandler = OnClickElementProTab;
        }

        // The template is only a source for cloning. Each clone is made active in PlushProList, so
        // the template itself stays invisible.
        if (m_Templete != null)
        {
            m_Templete.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes friend state first, then the slots and labels. It then marks the main-property tab
    /// pressed, starts listening for events, and finally builds the character view in the avatar
    /// sprite.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        PlushFriendInfo();
        FlushBaseInfo();
        if (m_MainProTab != null)
        {
            m_MainProTab.pressed = true;
        }
        SetEventListen(true);
        
        // Generates the character into the sprite, which is null if Awake found no window node.
        OtherCharManager.GetInstance().OnCharacterGenerateEx(mAvatarSprite);
    }

    /// <summary>
    /// Closes the attribute, pet and jewel sub-panels, stops listening, and clears the generated
    /// character.
    /// </summary>
    public override void OnClose()
    {
        CloseAllWindow();
        SetEventListen(false);
        OtherCharManager.GetInstance().ClearCharacter();
    }

    /// <summary>
    /// Clears each bound item before the arrays are dropped. Nulling the widget arrays also makes
    /// FlushBaseInfo skip its slot loops afterwards.
    /// </summary>
    public override void OnRemove()
    {
        m_equipObj = null;
        m_fashionObj = null;
        m_EquipItem = null;
        m_FashionItem = null;
        if (m_EquipUIItem != null)
        {
            foreach (UIGameItemEx2 item in m_EquipUIItem)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }
        }
        m_EquipUIItem = null;
        if (m_FashionUIItem != null)
        {
            foreach (UIGameItemEx2 item in m_FashionUIItem)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }
        }
        m_FashionUIItem = null;
        m_Power = null;
        m_Fashion = null;
        m_Back = null;
        m_Name = null;
        m_ID = null;
        m_Name2 = null;
        m_Group = null;
        m_Camp = null;
        m_AddFriend = null;
        m_Vip = null;
        m_ExpLabel = null;
        m_ZQLabel = null;
        m_XQLabel = null;
        m_QXLabel = null;
        m_MFLabel = null;
        m_MainProTab = null;
        m_BaseProTab = null;
        m_ElementProTab = null;
        m_List = null;
        m_Templete = null;
        mAvatarSprite = null;

        // The row list is emptied but not set to null. PlushProList recreates it only if it is
        // null.
        if(m_PlayerProItemList != null)
            m_PlayerProItemList.Clear();
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    /// <summary>
    /// Records whether the three handlers are registered, so registering or removing twice has no
    /// effect.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Registers or removes the same three handlers as a pair. The early return makes repeated
    /// calls with the same flag do nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFriendInfoChanged, OnFlushFriendInfo);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOpenAvatar, OnOpenAvatar);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GECloseAvatar, OnCloseAvatar);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFriendInfoChanged, OnFlushFriendInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOpenAvatar, OnOpenAvatar);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GECloseAvatar, OnCloseAvatar);

            mEveListen = false;
        }
    }

    //点击主属性的Tab
    private void OnClickMainProTab(ExUIWidget sender)
    {
        // Each tab passes its own property table. The list then shows as many rows as that table
        // has entries: 5, 13 or 12.
        PlushProList(m_MainProType);
    }
    //点击基础属性的Tab
    private void OnClickBaseProTab(ExUIWidget sender)
    {
        PlushProList(m_BaseProType);
    }
    //点击元素属性的Tab
    private void OnClickElementProTab(ExUIWidget sender)
    {
        PlushProList(m_ElementProType);
    }

    //刷新基础信息 
    private void FlushBaseInfo()
    {
        //装备
        if (m_EquipItem != null)
        {
            // Equipment slot i is read from OtherCharManager slot i. A missing item clears the
            // widget through SetMsgItem(null), so stale items from a previous player are not left
            // showing.
            int lenEquip = mEquipItemIndex.Length;
            for (int i = 0; i < lenEquip; ++i)
            {
                // Slots without a bound widget are skipped.
                if (m_EquipUIItem[i] == null)
                {
                    continue;
                }

                int groupIndex = i;
                PBMsgItem otherItem = OtherCharManager.GetInstance().GetMsgItemBySlot(groupIndex);

                if (otherItem != null)
                {
                    m_EquipUIItem[i].SetMsgItem(otherItem);
                }
                else
                {
                    m_EquipUIItem[i].SetMsgItem(null);
                }
            }
        }

        //时装
        if (m_FashionItem != null)
        {
            int fashionItem = mFashionIndex.Length;
            for (int i = 0; i < fashionItem; ++i)
            {
                if (m_FashionUIItem[i]==null)
                {
                    continue;
                }

                // 19 is the number of entries in mEquipItemIndex, so the four fashion slots read
                // slots 19 to 22, right after equipment slots 0 to 18.
                int groupIndex = 19 + i;
                PBMsgItem otherItem = OtherCharManager.GetInstance().GetMsgItemBySlot(groupIndex);

                if (otherItem != null)
                {
                    m_FashionUIItem[i].SetMsgItem(otherItem);
                }
                else
                {
                    m_FashionUIItem[i].SetMsgItem(null);
                }
            }
        }

        if (m_Power != null)
        {
            // The battle score is inserted into the localised "m_Power" format string.
            m_Power.text = string.Format(StringManagerParser.instance().GetStaticStringVal("m_Power"), OtherCharManager.GetInstance().GetBattleScore());
        }

        //名字
        if (m_Name != null)
        {
            m_Name.text = OtherCharManager.GetInstance().GetName();
        }
        //ID
        if (m_ID != null)
        {
            // Appending string.Empty turns the user ID into its text form.
            m_ID.text = OtherCharManager.GetInstance().GetUserID() + string.Empty;
        }
        //称号
        if (m_Name2 != null)
        {
            m_Name2.text = OtherCharManager.GetInstance().GetTitle();
            // An empty or null title falls back to the localised "Non" text.
            if (string.IsNullOrEmpty(m_Name2.text))
            {
                m_Name2.text = StringManagerParser.instance().GetStaticStringVal("Non");
            }
        }
        //帮会
        if (m_Group != null)
        {
            string info = OtherCharManager.GetInstance().GetGuildName();
            // An empty guild name also shows the "Non" text.
            m_Group.text = info.Length == 0 ? StringManagerParser.instance().GetStaticStringVal("Non") : info;
        }
        if (m_Camp != null)
        {
            m_Camp.text = OtherCharManager.GetInstance().GetCampInfo();
        }

        //vip
        if (m_Vip != null)
        {
            m_Vip.text = "VIP:"+OtherCharManager.GetInstance().GetVIP();
        }
            //好友或屏蔽
            if (m_AddFriend != null)
        {
            // The add-friend handler is set on every show. Because EventDelegate.Set replaces
            // handlers, repeated shows still leave only one.
            EventDelegate.Set(m_AddFriend.onClick,OnAddFriendBtnClicked);
        }

        if (m_ExpLabel != null)
        {
            m_ExpLabel.text = OtherCharManager.GetInstance().GetLevel().ToString();
        }
        if (m_ZQLabel != null)
        {
            // Both the justice and evil values use the same "BuildLv" format string.
            m_ZQLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"),OtherCharManager.GetInstance().GetJustice());
        }
        if (m_XQLabel != null)
        {
            m_XQLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), OtherCharManager.GetInstance().GetEvil());
        }
        if (m_QXLabel != null)
        {
            // Shows HP as current over maximum; for example, 350 and 500 give "350/500". The MP
            // label below works the same way.
            uint value = OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_CurHP);              
            uint max = OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MaxHP); 
            m_QXLabel.text = string.Format("{0}/{1}", value, max);
        }
        if (m_MFLabel != null)
        {
            uint value = OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_CurMP);
            uint max = OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MaxMP); 
            m_MFLabel.text = string.Format("{0}/{1}", value, max);
        }
    }


    //刷新好友信息
    private void PlushFriendInfo()
    {
        if (m_AddFriend != null)
        {
            // The add-friend button is shown only when the viewed player is not yet a friend.
            // OnFlushFriendInfo calls this again when friend info changes.
            m_AddFriend.gameObject.SetActive(!PlayerMenuManager.GetInstance().IsFriend);
        }
    }

	/// <summary>
	/// Shows one row per property type, reusing existing rows first. If the new list is longer, the
	/// existing rows are updated and extra rows are cloned from m_Templete. Otherwise the first
	/// list.Length rows are updated and the rest are hidden. The list object and template must both
	/// be set, or nothing changes.
	/// </summary>
	private void PlushProList(CharPropertyType[] list)
	{
		if (m_PlayerProItemList == null)
		{
			m_PlayerProItemList = new List<PlayerProItem>();
		}

		if (list == null || m_List == null || m_Templete == null)
		{
			return;
		}

		//如果列表的个数增长了，那么再增加itemtmp
		int mcount = m_PlayerProItemList.Count;
		// With 5 rows built and the 13 base properties requested, rows 0 to 4 are reused and rows
		// 5 to 12 are cloned.
		if (list.Length > mcount)
		{
			for (int i = 0; i < mcount; i++)
			{
				if (m_PlayerProItemList[i] == null || m_PlayerProItemList[i].m_Obj == null)
				{
					continue;
				}

				


				m_PlayerProItemList[i].m_Obj.SetActive(true);
				m_PlayerProItemList[i].m_Obj.transform.localScale = Vector3.one;
				// Rows are laid out in two columns. For example, i = 0 sits at (-250, 85), i = 1
				// at (10, 85) and i = 3 at (10, 55); each pair of rows moves down 30.
				m_PlayerProItemList[i].m_Obj.transform.localPosition = new Vector3(260 * (i % 2) - 250, -30 * (i / 2) + 85, -1);

				m_PlayerProItemList[i].SetPlayerProItem(list[i]);
			}

			for (int i = mcount; i < list.Length; i++)
			{
				// Clones are parented under the scroll view and named "item" plus their index, and
				// each gets its own PlayerProItem wrapper.
				GameObject tmp = UnityEngine.Object.Instantiate(m_Templete) as GameObject;
				tmp.SetActive(true);
				tmp.name = string.Format("item{0}", i);
				tmp.transform.parent = m_List.transform;
				tmp.transform.localScale = Vector3.one;
				tmp.transform.localPosition = new Vector3(260 * (i % 2) - 250, -30 * (i / 2) + 85, -1);

				PlayerProItem itemtmp = new PlayerProItem();
				itemtmp.Init(tmp);
				itemtmp.SetPlayerProItem(list[i]);
				m_PlayerProItemList.Add(itemtmp);
			}
		}
		else
		{
			for (int i = 0; i < list.Length; i++)
			{
				if (m_PlayerProItemList[i] == null || m_PlayerProItemList[i].m_Obj == null)
				{
					continue;
				}

				
				m_PlayerProItemList[i].m_Obj.SetActive(true);
				m_PlayerProItemList[i].m_Obj.transform.localScale = Vector3.one;
				m_PlayerProItemList[i].m_Obj.transform.localPosition = new Vector3(260 * (i % 2) - 250, -30 * (i / 2) + 85, -1);

				m_PlayerProItemList[i].SetPlayerProItem(list[i]);
			}

			// Extra rows stay in the list but are hidden, so a later longer list can show them
			// again without cloning.
			for (int i = list.Length; i < mcount; i++)
			{
				if (m_PlayerProItemList[i] == null || m_PlayerProItemList[i].m_Obj == null)
				{
					continue;
				}
				m_PlayerProItemList[i].m_Obj.SetActive(false);
			}

		}

		// Resets the scroll view after the row count changes so the list starts from its top
		// position.
		m_List.ResetPosition();
	}

    #region Ui响应
    private void OnClickCloseBtn()
    {
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("player_background_panel");
    }

    /// <summary>
    /// Switches to the fashion view; OnBackClicked restores the equipment view that
    /// OnReflectionInit set up.
    /// </summary>
    private void OnFashionClicked()
    {
        if (m_equipObj != null)
        {
            m_equipObj.SetActive(false);
        }
        if (m_Fashion != null)
        {
            m_Fashion.gameObject.SetActive(false);
        }
        if (m_Back != null)
        {
            m_Back.gameObject.SetActive(true);
        }
        if (m_fashionObj != null)
        {
            m_fashionObj.SetActive(true);
        }
    }

    private void OnBackClicked()
    {
        if (m_equipObj != null)
        {
            m_equipObj.SetActive(true);
        }
        if (m_Fashion != null)
        {
            m_Fashion.gameObject.SetActive(true);
        }
        if (m_Back != null)
        {
            m_Back.gameObject.SetActive(false);
        }
        if (m_fashionObj != null)
        {
            m_fashionObj.SetActive(false);
        }
    }

    /// <summary>
    /// Friend status is read again at click time. A non-friend gets an add request. A friend gets a
    /// confirmation window whose confirm callback sends the removal.
    /// </summary>
    private void OnAddFriendBtnClicked()
    {
        if (!PlayerMenuManager.GetInstance().IsFriend)
        {
            MsgFriend.SendAddFriendWithAck(PlayerMenuManager.GetInstance().PlayerId);
        }
        else
        {
            AffrimManager.GetInstance().ShowAffrimWindow(StringManagerParser.instance().GetStaticStringVal("affirm_del_friend"),
                delegate() 
                {
                    MsgFriend.SendRemoveFriendWith(PlayerMenuManager.GetInstance().PlayerId);
                    return;
                },null, TConsumeFunction.None);
        }
    }
    
    #endregion

    #region 辅助
    /// <summary>
    /// 关闭所有面板
    /// </summary>
    private void CloseAllWindow()
    {
        // Uses the same three panel names as the background panel, so closing this panel also
        // rolls back its sibling sub-panels.
        GameUIManager.instance.CloseWindowToRollback("player_attribute_panel");
        GameUIManager.instance.CloseWindowToRollback("player_pet_panel");
        GameUIManager.instance.CloseWindowToRollback("player_jewel_panel");
    }

    #endregion

    /// <summary>
    /// 装备item响应
    /// </summary>
    /// <param name="currentSelect"></param>
    private void OnEquipItemClicked(UIGameItemEx2 currentSelect)
    {
        // Clicks on empty slots do nothing; the tooltip needs the item set by FlushBaseInfo.
        if (currentSelect == null)
        {
            return;
        }

        if (currentSelect.GetPBMsgItem() == null)
        {
            return;
        }
        CommonTipsManager.GetInstance().ShowItemToolTip(currentSelect.GetPBMsgItem());
    }

    /// <summary>
    /// 时装item相应
    /// </summary>
    /// <param name="currentSelect"></param>
    private void OnFashionItemClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        if (currentSelect.GetPBMsgItem() == null)
        {
            return;
        }
        CommonTipsManager.GetInstance().ShowItemToolTip(currentSelect.GetPBMsgItem());
    }

    /// <summary>
    /// 刷新好友事件
    /// </summary>
    /// <param name="eve"></param>
    private void OnFlushFriendInfo(ClientEvent eve)
    {
        PlushFriendInfo();
    }

    /// <summary>
    /// Re-activates the avatar sprite and regenerates the character, matching what OnShow does when
    /// the panel opens.
    /// </summary>
    private void OnOpenAvatar(ClientEvent eve)
    {
        if (mAvatarSprite != null)
        {
            mAvatarSprite.gameObject.SetActive(true);
            OtherCharManager.GetInstance().OnCharacterGenerateEx(mAvatarSprite);
        }
    }

    /// <summary>
    /// Only hides the sprite; the character is cleared in OnClose.
    /// </summary>
    private void OnCloseAvatar(ClientEvent eve)
    {
        if (mAvatarSprite != null)
        {
            mAvatarSprite.gameObject.SetActive(false);
        }
    }
}
#endregion
