/*
 * A guild skill panel with two tabs. The learn tab fills a list of GuildSkill rows and shows the
 * Window. The study tab hides the Window and opens "guild_skill_research_panel". OnShow and
 * OnClose register and unregister the client event handlers, with mEveListen keeping the two calls
 * paired. Those handlers refresh the rows or the guild contribution label. Being kicked out of the
 * guild, or the guild being destroyed, closes both panels.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using T3GameClient;

/// <summary>
/// 学习技能界面
/// </summary>
class CGuildSkillStudyPanel : GameUIPanelBase
{	
    GameObject Window;

    private UIListView m_SkillList;
    private List<GuildSkill> m_GuildSkillList = new List<GuildSkill>();
    /// <summary>
    /// True while the five event handlers are registered. SetEventListen compares against it so
    /// handlers are added once and only removed after being added.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Shows the user's guild contribution. PlushSkillList and RefreshMoneyInfo write to it.
    /// </summary>
    private UILabel mMyNum;
    
    private ExUITab m_LearnTab;
    private ExUITab m_StudyTab;
    
    #region init
    void Awake()
    {
        // Every list-side widget is looked up under Window. The tabs and the close button hang off
        // other anchors, so they are wired even when Window is missing.
        Window = ObjectCommon.GetChild(gameObject,"Anchor/Window");
        if(Window!=null)
        {
            m_SkillList = ObjectCommon.GetChildComponent<UIListView>(Window,"list/ListView");
            UIButton btn = ObjectCommon.GetChildUIButton(Window,"btn0");
            if(btn!=null)
            {
                EventDelegate.Set(btn.onClick,OnClickClosetn);
            }

            mMyNum = ObjectCommon.GetChildUILabel(Window,"$l2_1");
        }
        
        m_LearnTab = ObjectCommon.GetChildExUITab(gameObject,"rAnchor/Tab0");
        if (null != m_LearnTab)
        {
            m_LearnTab.OnClickHandler = OnTabLearn;
        }
        
        m_StudyTab = ObjectCommon.GetChildExUITab(gameObject,"rAnchor/Tab1");
        if (null != m_StudyTab)
        {
            m_StudyTab.OnClickHandler = OnTabStudy;
        }
        
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject,"trAnchor/Btn0");
		if(null != closeBtn)
		{
			EventDelegate.Set(closeBtn.onClick, OnClickClose);
		}
    }
    #endregion

    #region GameUIPanelBase

    public override void OnShow(object showParam = null)
    {
        // Runs on every show; the guard in SetEventListen makes repeated shows harmless. The learn
        // tab is then marked pressed so the panel opens on the learn view.
        SetEventListen(true);
        if (m_LearnTab != null)
        {
            m_LearnTab.pressed = true;
        }
    }

    public override void OnClose()
    {
        // Unregisters so events arriving while the panel is closed are ignored; the next OnShow
        // registers again.
        SetEventListen(false);
    }
    
    public override void OnRemove()
    {
        // After these are nulled, the handlers' null checks turn them into no-ops.
        Window = null;
        m_LearnTab = null;
        m_StudyTab = null;
        mMyNum = null;
        m_SkillList = null;
        m_GuildSkillList.Clear();
    }
	
	public override void GetRollbackdata(ref object data){}
    
    #endregion

    #region event
    private void SetEventListen(bool bListen)
    {
        // Example: OnShow twice in a row returns here on the second call instead of adding
        // duplicate handlers.
        if(bListen == mEveListen)
        {
            return;
        }
        
        if(bListen)
        {
			ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildSkillLearn, OnGuildSkillLearn);
			// Kick-out and guild destruction share BeKickoutGuild, which closes both the research
			// and study panels.
			ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildDestroy, BeKickoutGuild);
			ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEMoneyChanged, RefreshMoneyInfo);
			ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildSkillInfo, RefreshGuildSkillInfo);
            
            mEveListen = true;
        }
        else
        {
            // Removal passes the same method groups that were added, so each registration is
            // undone one for one.
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildSkillLearn, OnGuildSkillLearn);
			ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildDestroy, BeKickoutGuild);
			ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildSkillInfo, RefreshGuildSkillInfo);
            
            mEveListen = false;
        }
    }
    #endregion

	public void PlushSkillList()
	{
		if (m_SkillList == null)
		{
			return;
		}
		// Only the count is used here. Each GuildSkill row reads its own entry from this same
		// GuildManager list by index in OnInitItem.
		List<PBSkillLearnCfg> skillLearnList = GuildManager.GetInstance().GetSkillLearnList();
		// A null or empty list returns here, leaving the previous rows and the contribution label
		// unchanged.
		if (skillLearnList == null || skillLearnList.Count == 0)
		{
			return;
		}
		m_SkillList.Clear();
		// One row per config, for example 5 entries give rows with indexes 0 to 4. The first row
		// is selected after that.
		m_SkillList.AddItem<GuildSkill>(skillLearnList.Count);
		m_SkillList.SetSelectByIndex(0);

		UserEntity user = EntityManager.GetInstance().GetUserEntity();
		if (user != null && mMyNum != null)
		{
			mMyNum.text = user.GetGuildContribution().ToString();
		}
	}
	
	void OnClickClosetn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_skill_study_panel");
    }
	
	void OnGuildSkillLearn(ClientEvent eve)
	{
		if (m_SkillList != null)
		{
			// A learn result changes levels and costs, so every row is refreshed through the list
			// view instead of being rebuilt.
			m_SkillList.ChangeAllItem();
		}
	}
	
	void OnTabLearn(ExUIWidget sender)
	{
        // Fills the list, shows it, asks for fresh skill info (which comes back as
        // GEGuildSkillInfo and refreshes the rows), then closes the research panel the study tab
        // opened.
        PlushSkillList();
        if(Window!=null)
        {
            Window.SetActive(true);
        }
		LorvoNor.MsgGuild.SendGuildSkillInfoRequest();
        GameUIManager.instance.CloseWindowToRollback("guild_skill_research_panel");
	}
	
	void OnTabStudy(ExUIWidget sender)
	{
		if (Window != null)
		{
			Window.SetActive(false);
		}
		// Asks for study info before showing the research panel, which takes the place of the
		// hidden learn list.
		LorvoNor.MsgGuild.SendGuildSkillStudyInfoRequest();
		GameUIManager.instance.ShowWindow("guild_skill_research_panel", true);
	}
	
	void BeKickoutGuild(ClientEvent eve)
	{
		OnClickClose();
	}
	
	void OnClickClose()
	{
		GameUIManager.instance.CloseWindowToRollback("guild_skill_research_panel");
        GameUIManager.instance.CloseWindowToRollback("guild_skill_study_panel");
	}
	
	void RefreshMoneyInfo(ClientEvent eve)
	{
		UserEntity user = EntityManager.GetInstance().GetUserEntity();
		if (user != null && mMyNum != null)
		{
			mMyNum.text = user.GetGuildContribution().ToString();
		}
	}

	void RefreshGuildSkillInfo(ClientEvent eve)
	{
		if (m_SkillList != null)
		{
			m_SkillList.ChangeAllItem();
		}
	}
}
