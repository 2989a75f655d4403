/*
 * Shows the player's guild information by copying `GuildManager` singleton state (summary, detail,
 * config, own member record and building) into labels, a progress bar and a head icon. `Awake`
 * finds every widget by path under "Anchor/Window" and wires the buttons. `OnShow` fills the
 * panel, then subscribes to guild client events whose handlers re-run the same fill methods until
 * `OnClose` unsubscribes. A dismissal countdown shares `m_CDTime` between `PlushGuildInfo`, which
 * starts a once-per-second `InvokeRepeating`, and `UpdateRefreshTime`, which ticks it down.
 * Actions that need confirmation set `AffrimManager`'s text and `OnAffirmed` callback before
 * opening "affirm_panel", and the callback sends the guild request.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using System;
using LorvoNor;
using GalsaTix;
using Common;
using PBEGuildBuildingTaskType = ZentaRix.PBEGuildingBuildingType;

class CGuildDetailPanel : GameUIPanelBase
{
    UILabel m_Info;
    /// <summary>
    /// True while the six event handlers are registered, so `SetEventListen` never adds them twice
    /// or removes handlers that were never added.
    /// </summary>
    private bool mEveListen = false;
    UILabel m_Name;
    UILabel m_ID;
    UILabel m_ChairName;
    UILabel m_Level;
    UILabel m_Score;
    UILabel m_Num;  
    UILabel m_JoinScore;
    UIButton m_JoinScoreBtn;


    UILabel m_Buildding;
    UISlider m_BuildBar;
    UILabel m_Money;
    UILabel m_Expand;
    UILabel m_Contribution;

    UILabel m_BuildProgress;

    UIButton m_LeaveBtn;

    UILabel m_DissmissTime;


    //右下头像
    HeadIconBase mHeadIcon = new HeadIconBase();

    UILabel m_MyDuty;//我的身份
    UILabel m_MyGuildRank;
    UILabel m_GuildJF;
    UILabel m_GuildWarRank;




    /// <summary>
    /// Seconds left until the guild is dismissed. `PlushGuildInfo` sets it as the dismiss time
    /// minus now (for example 1000 - 940 = 60), and `UpdateRefreshTime` decrements it once per
    /// tick.
    /// </summary>
    private int m_CDTime = 0;
	
	/// <summary>
	/// Every child lookup is null-checked, so a prefab that lacks a child leaves that field null,
	/// and each later setter skips it. `EventDelegate.Set` replaces the click list rather than
	/// appending to it, so each button ends up with exactly one handler.
	/// </summary>
	void Awake()
    {
        UIButton childbtn = null;
        GameObject windowObject = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        if (windowObject != null)
        {
            // The "bg1" child acts as the button for editing the guild manifesto.
            childbtn = ObjectCommon.GetChildUIButton(windowObject, "bg1");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickChangeBtn);

            childbtn = ObjectCommon.GetChildUIButton(windowObject, "Btn1");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickLevelBtn);

            childbtn = ObjectCommon.GetChildUIButton(windowObject, "Btn2");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickRankBtn);

            // Unlike the other buttons, the leave button is kept in a field because
            // `PlushGuildInfo` shows or hides it according to the player's post.
            m_LeaveBtn = ObjectCommon.GetChildUIButton(windowObject, "Btn3");
            if (m_LeaveBtn != null)
                EventDelegate.Set(m_LeaveBtn.onClick, OnClickQuitBtn);
                

            childbtn = ObjectCommon.GetChildUIButton(windowObject, "Btn4");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickShopBtn);

            childbtn = ObjectCommon.GetChildUIButton(windowObject, "Btn5");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickActiveBtn);

            childbtn = ObjectCommon.GetChildUIButton(windowObject, "Btn7");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickOtherBtn);

            // Kept in a field so `PlushGuildInfo` can hide it from normal members.
            m_JoinScoreBtn = ObjectCommon.GetChildUIButton(windowObject, "Btn6");
            if (m_JoinScoreBtn != null)
                EventDelegate.Set(m_JoinScoreBtn.onClick, OnClickJionScoreBtn);

            m_Info = ObjectCommon.GetChildUILabel(windowObject, "Label1");
            m_Name = ObjectCommon.GetChildUILabel(windowObject, "group0/Label1");
            m_ChairName = ObjectCommon.GetChildUILabel(windowObject, "group0/Label8");
            m_Level = ObjectCommon.GetChildUILabel(windowObject, "group0/Label2");

            m_Score = ObjectCommon.GetChildUILabel(windowObject, "group0/Label4");

            m_Num = ObjectCommon.GetChildUILabel(windowObject, "group0/Label6");

            m_BuildProgress = ObjectCommon.GetChildUILabel(windowObject, "group0/Label21");
            // Cleared so that placeholder text from the prefab does not show before real data
            // arrives.
            if (m_BuildProgress != null)
                m_BuildProgress.text = string.Empty;   

            m_MyDuty = ObjectCommon.GetChildUILabel(windowObject, "group0/Label10");

            m_JoinScore = ObjectCommon.GetChildUILabel(windowObject, "group0/Label24");

            m_DissmissTime = ObjectCommon.GetChildUILabel(windowObject, "group0/Label25");                    

            m_BuildBar = ObjectCommon.GetChildUISlider(windowObject, "group0/bar");
            // The bar starts hidden and empty. It only appears once `PlushGuildInfo` or
            // `PlushBuildingInfo` activates it with real progress.
            if (m_BuildBar != null)
            {
                m_BuildBar.gameObject.SetActive(false);
                m_BuildBar.value = 0;
            }
            m_Buildding = ObjectCommon.GetChildUILabel(windowObject, "group0/bar/Label");
            if (m_Buildding != null)
                m_Buildding.text = string.Empty;        

            m_Money = ObjectCommon.GetChildUILabel(windowObject, "group0/Label12");

            m_Expand = ObjectCommon.GetChildUILabel(windowObject, "group0/Label14");

            m_Contribution = ObjectCommon.GetChildUILabel(windowObject, "group0/Label16");
            childbtn = ObjectCommon.GetChildUIButton(windowObject, "group1/Btn0");
            if (childbtn != null)
                EventDelegate.Set(childbtn.onClick, OnClickAddMoneyBtn);

            //初始化右下的头像
            UISprite TmpIconSprite = ObjectCommon.GetChildUISprite(windowObject, "group0/head");
            UITexture TmpIconTexture = ObjectCommon.GetChildUITexture(windowObject, "group0/head_tex");
            // `mHeadIcon` is created with the field, so it is only null here if `OnRemove` has
            // already run.
            if (mHeadIcon != null)
            {
                mHeadIcon.SetIcon(TmpIconSprite, TmpIconTexture);
            }
                
            m_MyGuildRank = ObjectCommon.GetChildUILabel(windowObject, "group1/Label1");
            m_GuildJF = ObjectCommon.GetChildUILabel(windowObject, "group1/Label2");
            m_GuildWarRank = ObjectCommon.GetChildUILabel(windowObject, "group1/Label3");    

        }
    }

    /// <summary>
    /// Order matters: `PlushGuildInfo` first sets the bar to guild-level experience, then
    /// `PlushBuildingInfo` overwrites it with building-task progress when a task is running.
    /// Listening starts only after the first fill.
    /// </summary>
    public override void OnShow( System.Object showParam = null)
    {        
        PlushGuildInfo();   
        PlushBuildingInfo();
        SetEventListen(true);    
	}

    /// <summary>
    /// Closing removes the event handlers, so no refreshes run while the panel is hidden. `OnShow`
    /// adds them again.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Drops every widget reference and clears the head icon before nulling it. After this,
    /// `PlushGuildInfo` skips the icon and any label that is now null.
    /// </summary>
    public override void OnRemove()
    {       
        m_Info = null;
        mEveListen = false;
        m_Name = null;
        m_ID = null;
        m_ChairName = null;
        m_Level = null;
        m_Score = null;
        m_Num = null;  
        m_Buildding = null;
        m_BuildBar =null;
        m_Money = null;
        m_Expand = null;
        m_Contribution = null;
        m_BuildProgress = null;
        m_LeaveBtn = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
        m_MyDuty = null;
        m_MyGuildRank = null;
        m_GuildJF = null;
        m_GuildWarRank = null;
        m_JoinScore = null;
        m_JoinScoreBtn = null;
        m_DissmissTime = null;
        
    }

    public override void GetRollbackdata(ref System.Object data)
    {
    }

    //设置监听
    private void SetEventListen(bool bListen)
    {
        // Setting the same state twice is a no-op, so repeated `OnShow` or `OnClose` calls cannot
        // stack or unbalance registrations.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            // Five guild-change events (member joined or left, level-up, donation, modification)
            // all trigger a full info refresh. Building level-up only refreshes the building bar.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEAddNewGuildMember, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELeaveGuildMember, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildLevelUpSuccess, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildDonate, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildModify, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBuildingLvUp, this.OnGuildBuildingLvUp);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEAddNewGuildMember, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELeaveGuildMember, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildLevelUpSuccess, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDonate, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildModify, this.UpdateGuildInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBuildingLvUp, this.OnGuildBuildingLvUp);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Returns early without touching the UI if summary, detail or config is missing, so old text
    /// stays visible. Later sections stop early when the member record or the level config is
    /// missing, which leaves the leave button, duty, bar, icon, history money and countdown from
    /// the previous fill.
    /// </summary>
    public void PlushGuildInfo()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildSummary == null)
            return;

        PBGuildSummary Info = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        PBGuildDetail Detail = Singleton<GuildManager>.GetInstance().m_MyGuildDetail;
        PBConfigGuild Config = Singleton<GuildManager>.GetInstance().m_GuildConfig;

        if (Info == null || Detail == null || Config == null)
            return;

        if (m_Info != null)
            m_Info.text = Info.manifesto;

        if (m_Name != null)
            m_Name.text = Info.guild_name + "(" + Info.guild_id + ")";

        if (m_ID != null)
            m_ID.text = Info.guild_id.ToString();

        if (m_ChairName != null)
            m_ChairName.text = Info.leader_name;

        if (m_Level != null)
            m_Level.text = Info.guild_level + StringManagerParser.instance().GetStaticStringVal("Lvl");

        if (m_Num != null)
            m_Num.text = string.Format("{0}/{1}", Info.member_num, Info.max_member);

        if (m_Score != null)
            m_Score.text = Info.guild_power.ToString();

        if (m_Money != null)
            m_Money.text = Detail.guild_money.ToString();

        if (m_Expand != null)
            m_Expand.text = Detail.next_maintenance_cost.ToString();

        if (m_JoinScore != null)
            m_JoinScore.text = Info.limit_combat_power.ToString();

        //不显示排名
        if (m_MyGuildRank != null)
            m_MyGuildRank.text = StringManagerParser.instance().GetStaticStringVal("GuilRank") + StringManagerParser.instance().GetStaticStringVal("Non");

        //不显示积分
        if (m_GuildJF != null)
            m_GuildJF.text = StringManagerParser.instance().GetStaticStringVal("GuilWarJF") + StringManagerParser.instance().GetStaticStringVal("Non");

        //不显示排名
        if (m_GuildWarRank != null)
            m_GuildWarRank.text = StringManagerParser.instance().GetStaticStringVal("GuilWarRank") + StringManagerParser.instance().GetStaticStringVal("Non");

        //玩家工会贡献值
        if (m_Contribution != null)
        {
            // The null check on `m_Contribution` is repeated inside, but the real guard here is
            // the user entity: with no entity, the label keeps its old value.
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null && m_Contribution != null)
                m_Contribution.text = userEntity.GetGuildContribution().ToString();
        }

        //工会信息显示
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
            return;

        // The leave button is hidden only for the chairman; every other post sees it.
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Chairman)
        {
            //隐藏退出工会按钮
            if (m_LeaveBtn != null)
                m_LeaveBtn.gameObject.SetActive(false);
        }
        else
        {
            //显示退出工会按钮
            if (m_LeaveBtn != null)
                m_LeaveBtn.gameObject.SetActive(true);
        }

        //我的身份
        if (m_MyDuty != null)
        {
            // The join-score button is hidden for normal members and shown for vice leaders and
            // the chairman. For any other post, both the duty text and the button keep their
            // previous state.
            if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
            {
                m_MyDuty.text = StringManagerParser.instance().GetStaticStringVal("GMP_Normal");
                if (m_JoinScoreBtn != null)
                    m_JoinScoreBtn.gameObject.SetActive(false);

            }
            else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_ViceLeader)
            {
                m_MyDuty.text = StringManagerParser.instance().GetStaticStringVal("GMP_ViceChairman");
                if (m_JoinScoreBtn != null)
                    m_JoinScoreBtn.gameObject.SetActive(true);

            }
            else if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Chairman)
            {
                m_MyDuty.text = StringManagerParser.instance().GetStaticStringVal("GMP_Chairman");
                if (m_JoinScoreBtn != null)
                    m_JoinScoreBtn.gameObject.SetActive(true);

            }
        }

        //建造进度
        if (m_BuildBar != null)
            m_BuildBar.gameObject.SetActive(true);
        // A level at or past the end of `level_config` counts as maxed out: the bar is full and
        // the text empty. Otherwise `level_config` is indexed directly by `guild_level`; for
        // example, exp 150 against an entry needing 600 gives 0.25 and "150/600".
        if (Config.level_config == null || Info.guild_level >= Config.level_config.Count)
        {
            if (m_BuildBar != null)
                m_BuildBar.value = 1.0f;

            if (m_Buildding != null)
                m_Buildding.text = string.Empty;
        }
        else
        {
            if (m_BuildBar != null)
                m_BuildBar.value = (float)Detail.guild_exp / (float)Config.level_config[(int)Info.guild_level].guild_exp;
            if (m_Buildding != null)
                m_Buildding.text = string.Format("{0}/{1}", Detail.guild_exp, Config.level_config[(int)Info.guild_level].guild_exp);
        }

        //头像
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(Info.leader_sex, Info.icon_id, Info.guild_icon);
        }

        
    
        // Uses the `level_id` lookup rather than the index. If no entry matches, the method
        // returns before the history money and countdown are updated.
        PBGuildLevelConfig guildConfig = this.GetGuildLevelConfig();
        if (guildConfig == null)
            return;

        if (m_BuildProgress != null)
            m_BuildProgress.text = string.Format("{0}", guildConfig.history_money);

        //解散工会倒计时
		if (m_DissmissTime != null)
			m_DissmissTime.text = string.Empty;
		
		uint Nowtime = Singleton<CountDownManager>.GetInstance().GetTimeNow();
        // Both values are unsigned, so a dismiss time already in the past wraps around, and the
        // int cast turns it back into a negative number. For example, dismiss 100 with now 160
        // gives -60, which takes the branch that clears the label.
        m_CDTime = (int)(Singleton<GuildManager>.GetInstance().m_MyGuildSummary.dismiss - Nowtime);
		if (m_CDTime <= 0)
		{
			if (m_DissmissTime != null)
				m_DissmissTime.text = string.Empty;
			
			this.CancelInvoke("UpdateRefreshTime");
		}
		else
		{
			// The old repeat is always cancelled first, so refreshing while a countdown runs does
			// not start a second timer. The new one fires immediately and then every second.
			this.CancelInvoke("UpdateRefreshTime");
			this.InvokeRepeating("UpdateRefreshTime", 0f, 1f);
		}
    }
	
	//解散工会倒计时
	public void UpdateRefreshTime()
	{
		// Shows the current value first and then decrements it. Starting from 2, it shows 2 and
		// then 1, after which the value reaches 0, the repeat stops and the label is cleared.
		if (m_DissmissTime != null)
			m_DissmissTime.text =  StringManagerParser.instance().GetStaticStringVal("GuildDismissTime") + " " + ClientRTextSupport.GetCountDownRTextEx(m_CDTime);

		m_CDTime--;
		if (m_CDTime <= 0)
		{
			this.CancelInvoke("UpdateRefreshTime");
			if (m_DissmissTime != null)
				m_DissmissTime.text = string.Empty;
		} 
	}

    /// <summary>
    /// Linear search for the level config whose `level_id` equals the guild's current level,
    /// skipping null entries. Returns the first match, or null when the summary, config or list is
    /// missing or empty, or when nothing matches.
    /// </summary>
    ZentaRix.PBGuildLevelConfig GetGuildLevelConfig()
    {
        PBGuildSummary Info = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        PBConfigGuild Config = Singleton<GuildManager>.GetInstance().m_GuildConfig;

        if (Info == null || Config == null)
            return null;

        if (Config.level_config == null || Config.level_config.Count == 0)
            return null;

        for (int i = 0; i < Config.level_config.Count; i++)
        {
            if (Config.level_config[i] == null)
                continue;

            if (Config.level_config[i].level_id == Info.guild_level)
                return Config.level_config[i];
        }

        return null;
    }

    /// <summary>
    /// Only changes the bar while a building task is active (its type is not `eGBTT_No` and
    /// `due_time` is positive). Otherwise the bar keeps the level progress set by `PlushGuildInfo`.
    /// For example, 3 finished tasks out of 10 gives 0.3 and "3/10".
    /// </summary>
    public void PlushBuildingInfo()
    {
        PBGuildBuilding Info = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (Info == null || Info.building_task == null)
            return;

        PBConfigGuild guildConfig = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (guildConfig == null || guildConfig.guild_building == null || guildConfig.guild_building.publish_cost_multiple == null)
            return;

        if (Info.building_task.type != PBEGuildBuildingTaskType.eGBTT_No && Info.due_time > 0)
        {
            if (m_BuildBar != null)
                m_BuildBar.gameObject.SetActive(true);
            if (m_BuildBar != null)
                m_BuildBar.value = (float)Info.finish_task_count / (float)guildConfig.guild_building.finish_times;
            if (m_Buildding != null)
                m_Buildding.text = string.Format("{0}/{1}", Info.finish_task_count, guildConfig.guild_building.finish_times);
        }
    }

    //改变宣言按钮
    private void OnClickChangeBtn()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
            return;

        // Normal members only get a permission message. Any higher post may edit the bulletin.
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("donthaveextentofpower");
            return;
        }

        // The input type must be set before the window opens, so that "input_panel" knows it is
        // editing the guild bulletin.
        Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType = ECommonInputType.ECTT_GuildBulletin;
        GameUIManager.instance.ShowWindow("input_panel");
    }

    //等级按钮
    private void OnClickLevelBtn()
    {
        PBGuildSummary Info = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        PBGuildDetail Detail = Singleton<GuildManager>.GetInstance().m_MyGuildDetail;
        PBConfigGuild Config = Singleton<GuildManager>.GetInstance().m_GuildConfig;

        if (Info == null || Detail == null || Config == null)
            return;

        PBGuildLevelConfig guildConfig = this.GetGuildLevelConfig();
        if (guildConfig == null)
            return;

        // The level-up cost from the current level's config is formatted into the warning text.
        // The request goes out only if the player confirms in "affirm_panel".
        Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("GuildLevelUp"), guildConfig.levelup_money_cost);
        Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmLevelBtn;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }

    private void OnConfirmLevelBtn()
    {
        LorvoNor.MsgGuild.SendGuildLevelupRequest();
    }

    //战功按钮
    private void OnClickRankBtn()
    {
        // This button only reports that the feature is not open.
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage( "SERVICE_NOT_OPEN" );
    }

    //退出工会按钮
    private void OnClickQuitBtn()
    {
        Singleton<AffrimManager>.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("ConfirmQuitGuild");
        Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmQuit;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }

    private void OnConfirmQuit()
    {
        LorvoNor.MsgGuild.SendGuildQuitRequest();
    }

    //商城按钮
    private void OnClickShopBtn()
    {
        // These two strings are passed as the show parameter of "store_panel". Their meaning is
        // decided by that panel.
        System.Collections.Generic.List<string> data = new System.Collections.Generic.List<string>();
        data.Add("0");
        data.Add("2");
        GameUIManager.instance.ShowWindow("store_panel", true, data);        
    }

    //捐献按钮
    private void OnClickActiveBtn()
    {
        GameUIManager.instance.ShowWindow("guild_donation_panel");
    }

    //其他工会按钮
    private void OnClickOtherBtn()
    {        
        // The search request is sent before the other-guilds panel opens, so that panel can
        // receive the results.
        LorvoNor.MsgGuild.SendGuildSearchRequest();
        GameUIManager.instance.ShowWindow("guild_other_panel");
    }

    //捐献按钮
    private void OnClickAddMoneyBtn()
    {
        GameUIManager.instance.ShowWindow("guild_donation_panel");
    }    

    //设置工会加入战力
    private void OnClickJionScoreBtn()
    {
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember == null)
            return;

        // The same post check as bulletin editing: normal members are refused with the permission
        // message.
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("donthaveextentofpower");
            return;
        }

        GameUIManager.instance.ShowWindow("guild_setting_panel");
    }

    /// <summary>
    /// The event payload is ignored, and every subscribed guild event causes a full
    /// `PlushGuildInfo` refresh.
    /// </summary>
    public void UpdateGuildInfo(ClientEvent eve)
    {
        PlushGuildInfo();
    }
    /// <summary>
    /// Only the building bar is refreshed here, so guild-level labels keep their values.
    /// </summary>
    public void OnGuildBuildingLvUp(ClientEvent eve)
    {
        PlushBuildingInfo();
    }
}
