/*
 * Two list entries for guild buildings. GuildBuild fills a row from the guild config's building
 * list at its index, showing name, level from GuildManager and icon; its go button routes by
 * building type to that building's panel, or to the level-up panel when the building is not built.
 * GuildBuilding is set up by Init, then filled by SetInfo with a building task and a click
 * callback. It finds the built level in the guild's own building data and, on click, shows its
 * selection mark and passes its task to the callback.
 */
using UnityEngine;
using ZentaRix;
using System.Collections.Generic;
using Common;
using T3GameClient;


public class GuildBuild : UIListItem
{
	
	UILabel mBuildName;
	UILabel mBuildLevel;
	GameObject mSelectbg;
	UISlicedSprite mBuildIcon;
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	UIButton mButton;
	
	/// <summary>
	/// Reference to the config building list, set by OnInitItem; OnClickGoBtn reads it at this
	/// row's index.
	/// </summary>
	List<PBBuildingTask> mBuildList;
	
	/// <summary>
	/// Task of the last clicked row; it keeps its previous value when the row's entry is missing.
	/// </summary>
	PBBuildingTask node;
	
	
	
	void Awake()
	{
		this.mBuildName = ObjectCommon.GetChildUILabel(this.gameObject, "Label0");
		this.mBuildLevel = ObjectCommon.GetChildUILabel(this.gameObject, "Label1");
		this.mSelectbg = ObjectCommon.GetChild(this.gameObject, "select");
		if (this.mSelectbg != null)
		{
			this.mSelectbg.SetActive(false);
		}
		this.mBuildIcon = ObjectCommon.GetChildUISlicedSprite(this.gameObject, "icon");
        if (this.mBuildIcon != null)
        {
            m_IconBase.SetSprite(mBuildIcon);
        }
		this.mButton = ObjectCommon.GetChildUIButton(this.gameObject, "b1");
		if (this.mButton != null)
		{
			EventDelegate.Set(this.mButton.onClick, OnClickGoBtn);
		}
		UIButton tbutton = this.gameObject.GetComponent<UIButton>();
		if (null != tbutton)
		{
			EventDelegate.Set(tbutton.onClick, OnClickSelect);
		}
	}
	
	void OnDestroy()
	{
        mBuildName = null;
        mBuildLevel = null;
        mSelectbg = null;
        mBuildIcon = null;
        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;
        mButton = null;
        mBuildList = null;
        node = null;
	}
	
	
	void OnClickGoBtn()
	{
		// The list selection moves before any check, so the row highlights even when no panel
		// opens.
		this.listView.SetSelectByIndex(this.index);

		if (mBuildList == null)
			return;
		
		if (this.index < mBuildList.Count)
		{
			if (mBuildList[this.index] != null)
			{
				node = mBuildList[this.index];
			}
		}

        GuildManager gm = Singleton<GuildManager>.GetInstance();
        // Stored on the shared GuildManager before the level check, so it is set in both branches.
        gm.mCurBuildIndex = this.index;
        int levelValue = gm.GetBuildLevel(node);
		
		// A level of 0 or less means not built: a member with the normal post gets a no-permission
		// message, and any other post opens the level-up panel and shows a message.
		if (levelValue <= 0)
		{
            if (gm.m_MyGuildMember == null)
                return;
			if (gm.m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
			{
				Singleton<MessageCodeMgr>.GetInstance ().ShowMessage ("donthaveextentofpower");
				return;
			}
			GameUIManager.instance.ShowWindow ("guild_building_levelup_panel");
			Singleton<MessageCodeMgr>.GetInstance ().ShowMessage ("105333");
		}
		else
		{
            if (gm.m_MyGuildBuilding == null || gm.m_MyGuildBuilding.buildings == null)
                return;
			switch (node.type)
			{
			// Type 1 opens the skill study panel, after requesting skill info, only if the guild
			// has a skill tower above level 0; otherwise nothing opens.
			case 1:
                for (int i = 0; i < gm.m_MyGuildBuilding.buildings.Count; i++)
				{
					if (gm.m_MyGuildBuilding.buildings[i] == null)
					{
						continue;
					}
					if (gm.m_MyGuildBuilding.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_SkillTower && gm.m_MyGuildBuilding.buildings[i].level > 0)
					{
						LorvoNor.MsgGuild.SendGuildSkillInfoRequest ();
						GameUIManager.instance.ShowWindow ("guild_skill_study_panel");
						return;
					}
				}
				break;
			case 2:
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
				break;
			case 3:
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
				return;
			// Type 4 opens the equipment panel in fix mode, with the fix tab preset on the manager
			// before the window is shown.
			case 4:
				EquipBackgroundData tdata = new EquipBackgroundData();
				tdata.m_OperateType = EquipOperateType.EOT_Fix;
				Singleton<CEquipFixManager>.GetInstance().m_EquipFixTabType = EquipFixTabType.EXianFuFixTab;
				GameUIManager.instance.ShowWindow ("equip_background_panel", tdata);
				break;
			case 5:
				List<string> list = new List<string> ();
				list.Add ("3");
				// Type 5 passes a one-element string list to fashion_panel; types outside 1 to 5
				// do nothing.
				GameUIManager.instance.ShowWindow ("fashion_panel", list);
				break;
			}
		}
	}
	
	void OnClickSelect()
	{
	}
	
	public override void SetSelect (bool state)
	{
		if (this.mSelectbg != null)
		{
			if (state)
			{
				this.mSelectbg.SetActive(true);
			}
			else
			{
				this.mSelectbg.SetActive(false);
			}
		}
	}
	
	public override void OnInitItem ()
	{
		GuildManager instance = Singleton<GuildManager>.GetInstance();
		PBConfigGuild gconfig = instance.m_GuildConfig;
		if (gconfig == null)
		{
			return;
		}
		if (gconfig.guild_building == null)
		{
			return;
		}
		if (gconfig.guild_building.building == null)
		{
			return;
		}
		mBuildList = gconfig.guild_building.building;
		// Rows outside the list, or with a null entry, keep whatever labels they already had.
		if (this.mIndex > -1 && this.mIndex < mBuildList.Count)
		{
			if (mBuildList[this.mIndex] == null)
				return;
			if (mBuildName != null)
			{
				mBuildName.text = mBuildList[this.mIndex].name;
			}
			
			int levelValue = instance.GetBuildLevel(mBuildList[this.mIndex]);
			
			if (mBuildLevel != null)
			{
				// Level number followed by the localized Lvl string.
				mBuildLevel.text = levelValue + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
			}
			if (m_IconBase != null)
			{
				m_IconBase.SetIcon(mBuildList[this.mIndex].icon_atlas, mBuildList[this.mIndex].icon, DefaultIconType.DIT_Item);
			}
		}
	}
}
public class GuildBuilding : EXUIListItemTest
{
	/// <summary>
	/// Receives the building task of the clicked item.
	/// </summary>
	public delegate void DelegateOnClick(PBBuildingTask building);
	
	UISlicedSprite m_Icon;
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	UILabel m_Name;
	UILabel m_Level;
	
	UISprite m_Select;
	
	public PBBuildingTask m_BuildingTask;
	
	/// <summary>
	/// Invoked with m_BuildingTask on every click, and by SetInfo when the item is preselected.
	/// </summary>
	public DelegateOnClick OnClick;
	
	
	
	public override void Init (GameObject obj)
	{
		base.Init (obj);
		mObj = obj;
		
		m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "icon");
        if (m_Icon != null)
        {
            m_IconBase.SetSprite(m_Icon);
        }
		m_Name = ObjectCommon.GetChildUILabel(obj, "Label0");
		m_Level = ObjectCommon.GetChildUILabel(obj, "Label1");
		
		m_Select = ObjectCommon.GetChildUISprite(obj, "select");
		
		UIButton btn = obj.GetComponent<UIButton>();
		if (btn != null)
		{
			EventDelegate.Set(btn.onClick, OnClickBuildingBtn);
		}
	}
	
	public override void Reset (GameObject parent)
	{
		base.Reset (parent);
	}
	
	public override void Release ()
	{
        // Clears the icon and drops the labels and callback before the base release.
        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;
		m_Icon = null;
		m_Name = null;
		m_Level = null;
		m_Select = null;
		OnClick = null;
		base.Release ();
	}
	
	public void SetInfo(PBBuildingTask buildingTask, bool select, DelegateOnClick onClick)
	{
		// A null task leaves the item unchanged, including its previous callback.
		if (buildingTask == null)
		{
			return;
		}
		m_BuildingTask = buildingTask;
		
		// The callback must be stored before the preselect below, since OnClickBuildingBtn calls
		// it at once.
		OnClick = onClick;
		//refresh ui
		if (m_Select != null)
		{
			m_Select.gameObject.SetActive(select);
		}
		if (select)
		{
			OnClickBuildingBtn();
		}
		if (m_Name != null)
		{
			m_Name.text = buildingTask.name;
		}
		if (m_IconBase != null)
        {
            m_IconBase.SetIcon(buildingTask.icon_atlas, buildingTask.icon, DefaultIconType.DIT_Item);
		}
		
		
		// The built level comes from the guild's own building data; a type with no entry shows
		// Lv.0.
		PBBuilding building = GetBuilding(buildingTask.type);
		if (building == null)
		{
			if (m_Level != null)
			{
				m_Level.text = "Lv."+0;
			}
			return;
		}
		if (m_Level != null)
		{
			m_Level.text = "Lv."+building.level;
		}
	}
	
	PBBuilding GetBuilding(int type)
	{
		GuildManager instance = Singleton<GuildManager>.GetInstance();
		PBGuildBuilding gb = instance.m_MyGuildBuilding;
		if (gb == null)
		{
			return null;
		}
		if (gb.buildings == null)
		{
			return null;
		}
		for (int i = 0; i < gb.buildings.Count; i++)
		{
			if (gb.buildings[i] == null)
			{
				continue;
			}
			// Matches on the building type cast to int; the first non-null match is returned.
			if ((int)gb.buildings[i].type == type)
			{
				return gb.buildings[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Clicking only shows this item's mark, so callers use HideSelect to clear the mark on other
	/// items.
	/// </summary>
	public void HideSelect()
	{
		if (m_Select != null)
		{
			m_Select.gameObject.SetActive(false);
		}
	}
	
	void OnClickBuildingBtn()
	{
		if (m_Select != null)
		{
			m_Select.gameObject.SetActive(true);
		}
		// With no callback set, a click only shows the selection mark.
		if (OnClick != null)
		{
			OnClick(m_BuildingTask);
		}
	}
}
