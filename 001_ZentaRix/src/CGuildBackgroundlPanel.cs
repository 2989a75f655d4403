/*
 * Runs a tabbed guild screen in which six bottom tabs each open one child guild window, while a
 * balance panel is kept on the top anchor. Awake finds the tabs, hides each tab's "dot" sprite,
 * wires the click handlers and finds or adds a CUserBalancePanel. OnShow can overwrite
 * GuildManager's m_GuildOperateType from its first string parameter and keep the second as
 * m_TabParam, then presses and opens the tab for that type. Every tab handler closes all child
 * guild windows, records its type on GuildManager and shows its own window, so only one child
 * stays open. Event handlers are registered in OnShow and removed in OnClose, guarded by
 * mEveListen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using GuildOperateType = GuildManager.GuildOperateType;

class CGuildBackgroundlPanel : GameUIPanelBase
{
	private ExUITab m_DetialTab;
	private ExUITab m_MemberTab;
	private ExUITab m_ActivityTab;
    private ExUITab m_BuildingTab;
    private ExUITab m_ExamineTab;
    private ExUITab m_SettingTab;

    /// <summary>
    /// These dots are hidden in Awake. Only the activity and examine dots are turned back on by
    /// this class, through PlushActivityDot and PlushExamineDot.
    /// </summary>
    private UISprite m_DetialDot = null;
    private UISprite m_MemberDot = null;
    private UISprite m_ActivityDot = null;
    private UISprite m_BuildingDot = null;
    private UISprite m_ExamineDot = null;
    private UISprite m_SettingDot = null;
    /// <summary>
    /// This is the second OnShow string. It is only set when one is supplied, so a value from an
    /// earlier show can still be present.
    /// </summary>
    private string m_TabParam = null;
	//	botttom panel
	private CUserBalancePanel m_UserBalancePanel; 
    
    /// <summary>
    /// Records whether the event handlers are currently registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool mEveListen;

    void Awake()
	{
		UIButton CloseBtn = null;
		//	botttom panel
		GameObject bottomPanel = ObjectCommon.GetChild(gameObject, "rAnchor", false);
        if (bottomPanel != null)
        {
            m_DetialTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab0");
            if (m_DetialTab != null)
            {
                m_DetialDot = ObjectCommon.GetChildUISprite(m_DetialTab.gameObject, "dot");
                if (m_DetialDot != null)
                {
                    m_DetialDot.gameObject.SetActive(false);
                }
                // The detail tab is the only tab explicitly set to unpressed here. The others keep
                // their prefab state until OnShow presses one.
                m_DetialTab.pressed = false;
                m_DetialTab.OnClickHandler = OnTabDetialClicked;
            }
            m_MemberTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab1");
            if (m_MemberTab != null)
            {
                m_MemberDot = ObjectCommon.GetChildUISprite(m_MemberTab.gameObject, "dot");
                if (m_MemberDot != null)
                {
                    m_MemberDot.gameObject.SetActive(false);
                }
                m_MemberTab.OnClickHandler = OnTabMemberClicked;
            }
            m_ActivityTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab2");
            if (m_ActivityTab != null)
            {
                m_ActivityDot = ObjectCommon.GetChildUISprite(m_ActivityTab.gameObject, "dot");
                if (m_ActivityDot != null)
                {
                    m_ActivityDot.gameObject.SetActive(false);
                }
                m_ActivityTab.OnClickHandler = OnTabActivityClicked;
            }
            m_BuildingTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab3");
            if (m_BuildingTab != null)
            {
                m_BuildingDot = ObjectCommon.GetChildUISprite(m_BuildingTab.gameObject, "dot");
                if (m_BuildingDot != null)
                {
                    m_BuildingDot.gameObject.SetActive(false);
                }
                m_BuildingTab.OnClickHandler = OnTabBuildingClicked;
            }
            m_ExamineTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab4");
            if (m_ExamineTab != null)
            {
                m_ExamineDot = ObjectCommon.GetChildUISprite(m_ExamineTab.gameObject, "dot");
                if (m_ExamineDot != null)
                {
                    m_ExamineDot.gameObject.SetActive(false);
                }
                // Registers GetExamineTabOpenHandler as this tab's open check, next to its click
                // handler.
                m_ExamineTab.OnGetFuncOpenHandler = GetExamineTabOpenHandler;
                m_ExamineTab.OnClickHandler = OnTabExamineClicked;
            }
            m_SettingTab = ObjectCommon.GetChildExUITab(bottomPanel, "Tab5");
            if (m_SettingTab != null)
            {
                m_SettingDot = ObjectCommon.GetChildUISprite(m_SettingTab.gameObject, "dot");
                if (m_SettingDot != null)
                {
                    m_SettingDot.gameObject.SetActive(false);
                }
                m_SettingTab.OnClickHandler = OnTabSettingClicked;
            }
        }

        //	top panel
        GameObject topPanel = ObjectCommon.GetChild(gameObject, "trAnchor", false);
		if( null != topPanel )
		{
			// Reuses a CUserBalancePanel that is already on trAnchor, or adds one, so PlushMoney
			// has something to refresh.
			m_UserBalancePanel = topPanel.GetComponent<CUserBalancePanel>();
			if( null == m_UserBalancePanel )
			{
				m_UserBalancePanel = topPanel.AddComponent<CUserBalancePanel>();
			}
		}
		
		CloseBtn = ObjectCommon.GetChildUIButton(gameObject,"trAnchor/Btn0");
		if(null != CloseBtn )
		{
			EventDelegate.Set(CloseBtn.onClick,OnClickCloseBtn);
		}
	}
    
	public override void OnShow(object showParam = null)
	{
        // Any showParam that is not a List<string>, null included, leaves both the stored operate
        // type and m_TabParam as they were.
        List<string> paramList = showParam as List<string>;
        if (paramList != null)
        {
            if (paramList.Count > 0) 
            {
                // int.TryParse writes 0 to its out value when parsing fails. So "3" stores type 3,
                // but a non-numeric string such as "x" stores type 0, not the current type used as
                // the seed.
                int guildOperateType = (int)Singleton<GuildManager>.GetInstance().m_GuildOperateType;
                int.TryParse(paramList[0], out guildOperateType);
                Singleton<GuildManager>.GetInstance().m_GuildOperateType = (GuildOperateType)guildOperateType;
            }
            if (paramList.Count > 1)
            {
                m_TabParam = paramList[1];
            }
        }
		// Pressing the tab and then calling its handler directly makes the tab look selected and
		// opens its window. A type with no case opens no child window.
		switch( Singleton<GuildManager>.GetInstance().m_GuildOperateType )
		{
		case GuildOperateType.GOT_Detial:
			m_DetialTab.pressed = true;
			OnTabDetialClicked(m_DetialTab);
			break;
			
		case GuildOperateType.GOT_Member:
			m_MemberTab.pressed = true;
			OnTabMemberClicked(m_MemberTab);
			break;
			
		case GuildOperateType.GOT_Active:
			m_ActivityTab.pressed = true;
			OnTabActivityClicked(m_ActivityTab);
			break;
		case GuildOperateType.GOT_Building:
			m_BuildingTab.pressed = true;
			OnTabBuildingClicked(m_BuildingTab);
			break;
        case GuildOperateType.GOT_Examine:
            m_ExamineTab.pressed = true;
            OnTabExamineClicked(m_ExamineTab);
            break;
        case GuildOperateType.GOT_Setting:
            m_SettingTab.pressed = true;
            OnTabSettingClicked(m_SettingTab);
            break;
        default:
			break;
		}
		// Refreshes the balance and both dots after the child window opens, then subscribes to
		// events. Subscribing again on a second OnShow does nothing.
		PlushMoney();
		PlushActivityDot();
        PlushExamineDot();
        SetEventListen(true);
    }

    public override void OnClose()
	{
		// Child windows are closed first, then the handlers are removed, so this panel no longer
		// reacts to guild events while it is hidden.
		CloseAllWindow();
        SetEventListen(false);
	}

	public override void OnRemove()
	{
		// Only drops references. Event handlers are removed in OnClose, not here.
		m_DetialTab = null;
		m_MemberTab = null;
		m_ActivityTab = null;
		m_BuildingTab = null;
        m_ExamineTab = null;
        m_SettingTab = null;
        m_DetialDot = null;
        m_MemberDot = null;
        m_ActivityDot = null;
        m_BuildingDot = null;
        m_ExamineDot = null;
        m_SettingDot = null;

        m_UserBalancePanel = null;
	}
	
	/// <summary>
	/// Leaves data untouched, so this panel stores nothing for rollback.
	/// </summary>
	public override void GetRollbackdata(ref object data)
	{
	}

    void SetEventListen(bool bListen)
    {
        // A call that asks for the current state returns at once, so each handler is added at most
        // once by this panel.
        if(bListen == mEveListen)
        {
            return;
        }
        
        if (bListen)
        {
            // Quit response, kick-out success and guild destroy close the whole screen. User
            // created and money changed refresh the balance. Boss open and boss end refresh the
            // activity dot. Apply confirm and applicants refresh the examine dot.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildQuitResponse, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEKickOutSuccess, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildDestroy, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBossOpen, GuildBossOpenEvent);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBossEnd, GuildBossOpenEvent);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplyConfirm, GuildApplyConfirm);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildApplicants, ObtainApplyEnent);
            mEveListen = true;
        }
        else
        {
            // This list must mirror the add list with the same delegates, or a handler would stay
            // registered after the panel closes.
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildQuitResponse, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEKickOutSuccess, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDestroy, GuildQuitResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBossOpen, GuildBossOpenEvent);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBossEnd, GuildBossOpenEvent);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplyConfirm, GuildApplyConfirm);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplicants, ObtainApplyEnent);
            mEveListen = false;
        }
    }

    public void PlushMoney()
	{
		if( null != m_UserBalancePanel )
		{
			m_UserBalancePanel.RefreshBalanceInfo();
		}
	}

	/// <summary>
	/// All six tab handlers follow one order: close the children, store the operate type so OnShow
	/// can reopen this tab next time, then show the window.
	/// </summary>
	private void OnTabDetialClicked(ExUIWidget sender)
	{
		CloseAllWindow();
		Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Detial;
		GameUIManager.instance.ShowWindow("guild_detail_panel");
	}

	private void OnTabMemberClicked(ExUIWidget sender)
	{
        CloseAllWindow();
		Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Member;
		GameUIManager.instance.ShowWindow("guild_members_panel");
	}

	private void OnTabActivityClicked(ExUIWidget sender)
	{
        // The activity and examine tabs call a LorvoNor.MsgGuild send method before switching
        // windows. The other tabs send nothing.
        LorvoNor.MsgGuild.SendGuildBossStatusResponse();
        CloseAllWindow();
		Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Active;
        // Only a non-empty m_TabParam replaces the selected activity sheet name. Otherwise
        // GuildManager keeps whatever selection it already had.
        if (!String.IsNullOrEmpty(m_TabParam))
        {
            Singleton<GuildManager>.GetInstance().m_SelectActivityGuildSheetName = m_TabParam;
        }
        GameUIManager.instance.ShowWindow("guild_activity_panel");
    }

	private void OnTabBuildingClicked(ExUIWidget sender)
	{
        CloseAllWindow();
		Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Building;
		GameUIManager.instance.ShowWindow("guild_building_panel");
	}
    private void OnTabExamineClicked(ExUIWidget sender)
    {
        LorvoNor.MsgGuild.SendGuildApplicantsRequest();
        CloseAllWindow();
        Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Examine;
        GameUIManager.instance.ShowWindow("guild_member_apply_panel");
    }
    /// <summary>
    /// Returns false when there is no own guild member record, or when the post is eGMP_Normal;
    /// only the second case shows the "donthaveextentofpower" message. Any other post returns true.
    /// </summary>
    private bool GetExamineTabOpenHandler()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
        {
            return false;
        }
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == ZentaRix.PBEGuildMemberPost.eGMP_Normal)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("donthaveextentofpower");
            return false;
        }
        return true;
    }
    private void OnTabSettingClicked(ExUIWidget sender)
    {
        CloseAllWindow();
        Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Setting;
        GameUIManager.instance.ShowWindow("guild_control_panel");
    }

	/// <summary>
	/// Closes the child windows first, then the background panel itself through rollback.
	/// </summary>
	private void OnClickCloseBtn()
	{
		CloseAllWindow();
		GameUIManager.instance.CloseWindowToRollback("guild_background_panel");
	}

	/// <summary>
	/// Closes every guild child window by name, including level-up, skill research, pay and other
	/// sub-panels that no tab opens. A new guild child window has to be added here, or it stays
	/// open across tab switches and screen close.
	/// </summary>
	private void CloseAllWindow()
	{
		GameUIManager.instance.CloseWindowToRollback("guild_members_panel");
		GameUIManager.instance.CloseWindowToRollback("guild_detail_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_control_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_building_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_activity_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_levelup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_building_levelup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_skill_research_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_member_apply_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_members_control_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_setup_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_president_change_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_pay_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_active_open_panel");
    }

    /// <summary>
    /// Public, and shared by the quit-response, kick-out-success and guild-destroy events. It has
    /// the same effect as BeKickoutGuild and the close button.
    /// </summary>
    public void GuildQuitResponse(ClientEvent eve)
    {
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("guild_background_panel");
    }
    
    private void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMoney();
    }
    private void BeKickoutGuild(ClientEvent eve)
    {
        CloseAllWindow();
        GameUIManager.instance.CloseWindowToRollback("guild_background_panel");
    }

    private void GuildBossOpenEvent(ClientEvent eve)
    {
      
            PlushActivityDot();
    }

    /// <summary>
    /// The dot's visibility follows GuildManager.IsHaveOpenBoss at the moment of the call. A
    /// missing dot sprite is skipped.
    /// </summary>
    private void PlushActivityDot()
    {
        bool isHave = Singleton<GuildManager>.GetInstance().IsHaveOpenBoss();
        if (m_ActivityDot != null)
        {
            m_ActivityDot.gameObject.SetActive(isHave);    
        }
        
    }

    private void GuildApplyConfirm(ClientEvent eve)
    {
        
        PlushExamineDot();
    }

    private void ObtainApplyEnent(ClientEvent eve)
    {
        PlushExamineDot();
    }


    /// <summary>
    /// Shows the examine dot only while GuildManager reports at least one applicant, as judged by
    /// IsHaveGuildApplicant. It is called from OnShow and from both applicant events.
    /// </summary>
    private void PlushExamineDot()
    {
        bool isHave = Singleton<GuildManager>.GetInstance().IsHaveGuildApplicant();
        if(m_ExamineDot != null)
        {
            m_ExamineDot.gameObject.SetActive(isHave);
        }
    }

}
