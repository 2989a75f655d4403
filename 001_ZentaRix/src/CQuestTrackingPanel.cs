/*
 * Runs a collapsible HUD tracking panel that shows one of four views: a filtered quest list, four
 * teammate heads, up to three dungeon star goals, or a boss damage ranking. Awake finds the
 * widgets under Anchor/Window and wires every tab button to OnPlayerClickTab with index 0 (left)
 * or 1 (right). OnClickTabHandle turns that index and the wild-boss and dungeon flags into an
 * ETabType; SetClickTab then shows the matching roots, and SetButtonBg marks the selected tab.
 * Data arrives as ClientEventManager events, registered in RegisterEvent, removed on close and
 * added again on show. The star countdown runs by InvokeRepeating on UpdateTimeLimit, using
 * mCountTime and mTimelime, which the star refresh methods also set.
 */
using T3GameClient;
using UnityEngine;
using Common;
using System;
using System.Collections.Generic;

using ZentaRix;

public class CQuestTrackingPanel : GameUIPanelBase
{
	#region 队伍小界面变量
	/// <summary>
	/// Number of teammate head slots; it sizes both m_UITeamMateHeads and m_TeamObj, and InitTeamUI
	/// fills exactly this many slots.
	/// </summary>
	const int m_UIMateCount = 4;
	CUITeamMateHead[] m_UITeamMateHeads;

	UIButton m_CreateTeamBtn;
	UIButton m_JoinTeamBtn;
	UIButton m_ShrinkBtn;
	UIButton m_TaskTab;
	UIButton m_TeamTab;
	TweenPosition m_TweenPosition;
	GameObject m_ArrarwGo;
	BoxCollider m_TaskBoxCollider;
	/// <summary>
	/// Guards RegisterEvent and UnRegisterEvent so each handler is added at most once and removed
	/// only when it was added.
	/// </summary>
	bool m_EventRegisted = false;
	CountDownManager.CountDonwRegisterInfo m_RegistInfo = null;
	GameObject m_TaskGo;
	GameObject m_TeamGo;
	GameObject m_BgGo;
	/// <summary>
	/// True while the panel is expanded; OnClickShrinkBtn sets it when the forward tween starts,
	/// and TweenPositionFinish clears it only after the reverse tween ends.
	/// </summary>
	bool m_IsShow;

	/// <summary>
	/// Kept so that expanding again can remove the collapse callback before it fires on a tween
	/// that has since changed direction.
	/// </summary>
	EventDelegate m_TweenDelegate;

	/// <summary>
	/// Starts as e_Max, meaning no tab has been chosen yet; SetClickTab overwrites it on the first
	/// selection, and OnWildBossShowChange treats e_Max like e_Task.
	/// </summary>
	ETabType m_TabType = ETabType.e_Max;

	/// <summary>
	/// Last index passed to OnClickTabHandle (0 left, 1 right); OnShow replays it so the panel
	/// reopens on the same side.
	/// </summary>
	ETabDirection m_CurrentDirection;

	GameObject[] m_TeamObj = new GameObject[m_UIMateCount];

	GameObject m_TeamMemberOp;
    GameObject m_TeamBtnObj;
    GameObject m_TeamInfoObj;
    GameObject m_TeamOtherObj;

	#endregion

	#region 野外界面变量
	/// <summary>
	/// Set by OnChangeMapId; true for any scene play type other than main city, wild and
	/// esPT_BianJing. It makes tab 0 resolve to the goal view and makes OnWildBossShowChange ignore
	/// events.
	/// </summary>
	bool m_IsInDungeon;
	#endregion

	#region 野外Boss变量
	private GameObject m_WildBossListPaGo;
	private GameObject m_WildBossListChildGo;
	/// <summary>
	/// The DPS row template's local position is the anchor for the damage rows; row n is placed 30
	/// units below it.
	/// </summary>
	private Vector3 m_WildBossPaPosVec;
	private Vector3 m_WildBossChildPosVec;
	private UIButton m_WildBossTab;
	private bool m_IsInWildBoss;
	private UISprite m_WildBossBgSp;
	/// <summary>
	/// Pool of cloned damage rows shared by the wild boss and world boss rankings; rows are reused
	/// by index and surplus ones are hidden, never destroyed.
	/// </summary>
	private List<WildBossHurtNode> m_WildBossNodeList = new List<WildBossHurtNode>();
	private List<WildBossData> m_WildBossList = new List<WildBossData>();
	/// <summary>
	/// Separate row for the local player's own damage, placed under the ranking by SetPlayerPos.
	/// </summary>
	private WildBossHurtNode m_MyWildBossDamageNode;
	#endregion
	#region 目标面板界面
	private UIButton m_GoalBtn;
	private GameObject m_GoalObj;
	/// <summary>
	/// Three star-goal slots, g0 to g2 under goallist; star entries past index 2 are not shown.
	/// </summary>
	private DungeonGoal[] mDungeonDate = new DungeonGoal[3];
	private class DungeonGoal
	{
		public UISprite mSprite;
		public UILabel mLabel;
	}
	/// <summary>
	/// The slot whose label UpdateTimeLimit rewrites each second; it is null until
	/// RefreshStarStatus meets a countdown star.
	/// </summary>
	private DungeonGoal mTimelime = new DungeonGoal();
	/// <summary>
	/// Seconds left on the countdown star; UpdateTimeLimit decrements it and stops the repeat once
	/// it drops below zero.
	/// </summary>
	private int mCountTime;
	private string mTimelimtLabel = string.Empty;
	#endregion

	#region 任务面板界面
	private GameObject m_EncourageObj;
	private UIButton m_EncourageBtn;
	private ExUIListViewTest m_TaskItemListView;
	/// <summary>
	/// Reset to true on every OnShow so that re-applying the current tab does not count as a second
	/// click; see SetClickTab.
	/// </summary>
	private bool m_IsFirstClickTask = true;
	#endregion

	#region 队伍面板
	GameObject m_LeftTabBg;
	GameObject m_RightTabBg;
	GameObject mTeamRedDot;
	GameObject mTaskRedDot;
	bool m_IsFirstClickTeam = true;
	#endregion

	void Awake()
	{
		#region 队伍面板

		// The view time is assigned through the type, not an instance, so it applies to every
		// teammate head at once.
		CUITeamMateHead.mViewMiniChatTime = xyjClient.Setting.MiniTeamChatViewTime;
		GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
		// Without the window root nothing else can be found, so the panel is left with every
		// widget field null and no events registered until OnShow.
		if (window == null) return;
		m_LeftTabBg = ObjectCommon.GetChild(window, "bg0");
		m_RightTabBg = ObjectCommon.GetChild(window, "bg1");
		m_TeamGo = ObjectCommon.GetChild(window, "Team");
		if(m_TeamGo != null)
		{
			m_UITeamMateHeads = new CUITeamMateHead[m_UIMateCount];
			for (int i = 0; i < m_UIMateCount; i++)
			{
				// Each head is bound to p1/T0 to p1/T3; the same GameObject is kept in m_TeamObj.
				GameObject go = ObjectCommon.GetChild(m_TeamGo,string.Format("p1/T{0}",i));
				m_UITeamMateHeads[i] = new CUITeamMateHead();
				m_UITeamMateHeads[i].Load(go);
				m_TeamObj[i] = go;
			}
			
			m_CreateTeamBtn = ObjectCommon.GetChildUIButton(m_TeamGo, "p0/Btn0");
			if (m_CreateTeamBtn != null)
			{
				EventDelegate.Set(m_CreateTeamBtn.onClick, OnClickCreateTeamBtn);
			}

			m_JoinTeamBtn = ObjectCommon.GetChildUIButton(m_TeamGo, "p0/Btn1");
			if (m_JoinTeamBtn != null)
			{
				EventDelegate.Set(m_JoinTeamBtn.onClick, OnClickJoinTeamBtn);
			}

            m_TeamBtnObj = ObjectCommon.GetChild(m_TeamGo, "p0");
            m_TeamInfoObj = ObjectCommon.GetChild(m_TeamGo, "p1");
            m_TeamOtherObj = ObjectCommon.GetChild(m_TeamGo, "p2");

			UIButton followBtn = ObjectCommon.GetChildUIButton(m_TeamGo,"p2/B_follow");
			if( followBtn != null )
			{
				EventDelegate.Set(followBtn.onClick,OnFollowBtnClick);
			}
			UIButton recordBtn = ObjectCommon.GetChildUIButton(m_TeamGo,"p2/B_record");
			if( recordBtn != null )
			{
				UIEventListener listen = UIEventListener.Get( recordBtn.gameObject );
				listen.onPress = OnVoicePress;
			}

			UIButton chatBtn = ObjectCommon.GetChildUIButton(m_TeamGo,"p2/B_chat");
			if( chatBtn != null )
			{
				EventDelegate.Set(chatBtn.onClick,OnChatBtnClick);
			}

			// Events are registered here only when the team root exists; otherwise the first
			// OnShow registers them.
			RegisterEvent();
		}

		#endregion

		#region 任务面板

		m_TaskGo = ObjectCommon.GetChild(window, "TaskList");
		if (m_TaskGo != null)
		{
			m_TaskItemListView = ObjectCommon.GetChildExUIListViewTest(m_TaskGo, "sv/ExUIGrid/ExUIDragPanelContents/lv1");
		}
		#endregion

		#region 共有部分
		//窗口显示隐藏面板
		m_TweenPosition = window.GetComponent<TweenPosition>();
		// Two toggles run back to back before the shrink button and arrow are fetched, so the
		// arrow is not rotated. Each call still posts GETaskPanelDirChange. With m_TabType still
		// e_Max, SetBgActive touches no tab root.
		OnClickShrinkBtn();
		OnClickShrinkBtn();
		m_ShrinkBtn = ObjectCommon.GetChildUIButton(window, "Btn0");
		if (m_ShrinkBtn != null)
		{
			EventDelegate.Set(m_ShrinkBtn.onClick, OnClickShrinkBtn);
			m_ArrarwGo = ObjectCommon.GetChild(m_ShrinkBtn.gameObject, "img");
		}
		m_TeamMemberOp = ObjectCommon.GetChild(window, "menu");
		if (m_TeamMemberOp != null)
		{
			m_TeamMemberOp.SetActive(false);
		}
		//一级按钮任务
		m_TaskTab = ObjectCommon.GetChildUIButton(window, "Tab0");
		if (m_TaskTab != null)
		{
			// Tabs pass side indices, not tab types: Tab0, Tab2 and Tab4 all send 0, and Tab1 and
			// Tab3 send 1. OnClickTabHandle decides what 0 means in the current scene.
			EventDelegate.Set(m_TaskTab.onClick, OnPlayerClickTab, 0);
			mTaskRedDot = ObjectCommon.GetChild(m_TaskTab.gameObject, "Dot");
			if (mTaskRedDot != null)
			{
				mTaskRedDot.SetActive(false);
			}
		}
		//一级按钮队伍
		m_TeamTab = ObjectCommon.GetChildUIButton(window, "Tab1");
		if (m_TeamTab != null)
		{
			mTeamRedDot = ObjectCommon.GetChild(m_TeamTab.gameObject, "Dot");
			if (mTeamRedDot != null)
			{
				mTeamRedDot.SetActive(false);
			}
			
			if (m_TeamTab != null)
			{
				m_TeamMemberOp = ObjectCommon.GetChild(window, "menu");
			}
			if (m_TeamTab != null)
			{
				EventDelegate.Set(m_TeamTab.onClick, OnPlayerClickTab, 1);
			}
		}
		#endregion

		#region Boss面板
		m_WildBossTab = ObjectCommon.GetChildUIButton(window, "Tab2");
		if (m_WildBossTab != null)
		{
			if (m_WildBossTab != null)
			{
				EventDelegate.Set(m_WildBossTab.onClick, OnPlayerClickTab, 0);
			}
			// The boss tab starts hidden; SetClickTab shows it only for the boss views, or as the
			// left tab while the team view is open during a wild boss fight.
			NGUITools.SetActive(m_WildBossTab.gameObject, false);
		}
		#endregion

		#region 任务面板
		m_EncourageBtn = ObjectCommon.GetChildUIButton(window, "Tab3");
		if (m_EncourageBtn != null)
		{
			EventDelegate.Set(m_EncourageBtn.onClick, OnPlayerClickTab, 1);
			m_EncourageBtn.gameObject.SetActive(false);
		}
		#endregion
		#region 目标面板
		m_GoalBtn = ObjectCommon.GetChildUIButton(window, "Tab4");
		if (m_GoalBtn != null)
		{
			EventDelegate.Set(m_GoalBtn.onClick, OnPlayerClickTab, 0);
			NGUITools.SetActive(m_GoalBtn.gameObject, false);
		}
		m_GoalObj = ObjectCommon.GetChild(window, "goallist");
		if (null != m_GoalObj)
		{
			string path = string.Empty;
			// Each slot reads its star sprite from g{i}/img and its text from g{i}/l0; for example
			// i = 1 gives g1/img and g1/l0.
			for (int i = 0; i < mDungeonDate.Length; i++)
			{
				if (mDungeonDate[i] == null)
				{
					mDungeonDate[i] = new DungeonGoal();
				}
				path = string.Format("g{0}/img", i);
				mDungeonDate[i].mSprite = ObjectCommon.GetChildUISprite(m_GoalObj, path);
				path = string.Format("g{0}/l0", i);
				mDungeonDate[i].mLabel = ObjectCommon.GetChildUILabel(m_GoalObj, path);
			}
			m_GoalObj.SetActive(false);

		}
		#endregion
		#region 鼓舞面板
		m_EncourageObj = ObjectCommon.GetChild(window, "encourage");
		if (m_EncourageObj != null)
		{
			m_EncourageObj.SetActive(false);
		}
		#endregion

		#region Boss
		m_WildBossListPaGo = ObjectCommon.GetChild(window, "DPSList");
		if (m_WildBossListPaGo != null)
		{
			m_WildBossBgSp = ObjectCommon.GetChildUISprite(m_WildBossListPaGo, "bg");
			m_WildBossListChildGo = ObjectCommon.GetChild(m_WildBossListPaGo, "DPS");
			if (m_WildBossListChildGo != null)
			{
				// The template row stays inactive; clones made by NGUITools.AddChild copy that
				// state, so each clone is hidden until SetNodeActive(true).
				NGUITools.SetActive(m_WildBossListChildGo.gameObject, false);
				m_WildBossChildPosVec = m_WildBossListChildGo.transform.localPosition;
			}
			GameObject playerdpsNode = ObjectCommon.GetChild(m_WildBossListPaGo, "PlayerDPS");
			m_MyWildBossDamageNode = new WildBossHurtNode();
			// The player row starts at the origin; SetPlayerPos moves it below the ranking
			// whenever the list is rebuilt.
			m_MyWildBossDamageNode.InitNode(Vector3.zero, playerdpsNode);
			NGUITools.SetActive(m_WildBossListPaGo, false);
		}
		#endregion
	}

	/// <summary>
	/// The order matters: events are registered first, then the first-click flags are reset so the
	/// replayed tab does not open extra windows. Then the star countdown restarts (OnClose stopped
	/// it), the last side is applied again, and team and quest content are rebuilt from the
	/// managers.
	/// </summary>
	public override void OnShow(object showParam = null)
	{
		if (!m_EventRegisted)
		{
			RegisterEvent();
		}
		m_IsFirstClickTask = true;
		m_IsFirstClickTeam = true;
		PlushTimeLimit();
		OnScriptClickTab((int)m_CurrentDirection);
		InitTeamUI();
		InitTaskUIEx();
	}

	public override void OnClose()
	{
		if (m_EventRegisted)
		{
			UnRegisterEvent();
		}
		// The star countdown is paused while the panel is closed and started again in OnShow, so
		// UpdateTimeLimit cannot write into a closed panel.
		CancelInvoke("UpdateTimeLimit");
	}

    /// <summary>
    /// Releases every teammate head and drops widget references; the wild boss show-state handler
    /// is removed here as well, so it comes off even when UnRegisterEvent returned early.
    /// </summary>
    public override void OnRemove()
    {
        UnRegisterEvent();
        if (null == m_UITeamMateHeads)
        {
            return;
        }
        for (int i = 0; i < m_UITeamMateHeads.Length; i++)
        {
            if (null == m_UITeamMateHeads[i])
            {
                continue;
            }
            m_UITeamMateHeads[i].Release();

        }

		m_CreateTeamBtn = null;
		m_JoinTeamBtn = null;
		m_ShrinkBtn = null;
		m_TaskTab = null;
		m_TeamTab = null;
		m_TweenPosition = null;
		m_BgGo = null;
		m_ArrarwGo = null;
		m_TeamGo = null;
        m_TaskGo = null;
        m_TeamBtnObj = null;
        m_TeamInfoObj = null;
		m_GoalBtn = null;
		m_GoalObj = null;
		mTimelime = null;
		m_LeftTabBg = null;
		m_RightTabBg = null;
		mTaskRedDot = null;
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWildBossShowStateChange, OnWildBossShowChange);
    }

	/// <summary>
	/// Ticks every teammate head once per frame.
	/// </summary>
	void Update()
	{
		if (null != m_UITeamMateHeads)
		{
			for (int i = 0; i < m_UIMateCount; i++)
			{
				if (null != m_UITeamMateHeads[i])
				{
					m_UITeamMateHeads[i].Update();
				}
			}
		}
	}

	#region 队伍
	/// <summary>
	/// Each AddProcessFunction call here has a matching RemoveProcessFunction in UnRegisterEvent; a
	/// new event needs entries in both, or its handler stays attached after close.
	/// </summary>
	void RegisterEvent()
	{
		if (m_EventRegisted)
		{
			return;
		}   
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEChangeTrack, OnChangeTrack);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshDungeonStar, InitDungeonGoal);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushQuestState, FlushTrace);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshDailyProcess, FlushDataTrace);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GETrackCommit, OnTrackCommit);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUITeamMemberChanged, OnTeamMemberChanged);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUITeamMemHPMPChanged, UpdateTeammateHpMpInfo);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUITeamMemBuffChanged, UpdateTeammateBuffInfo);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GETeamPoPChatInfoChanged, OnChatInfoChanged);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUITeamIdentityChanged, OnTeamFalgChanged);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEAllInterfaceShowFinish, InterfaceFinish);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMapIdChange, OnChangeMapId);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWildBossListChange, OnWildBossListChange);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWildBossShowStateChange, OnWildBossShowChange);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWildBossPlayerDamageChange, OnPlayerDamageChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWorldBossDamageNotice, OnWorldBossDamageNotice);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUITeamApplyerChanged, FlushApplyerCount);
		

        m_EventRegisted = true;
    }

    void UnRegisterEvent()
    {
        if (!m_EventRegisted)
        {
            return;
        }

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEChangeTrack, OnChangeTrack);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushQuestState, FlushTrace);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshDailyProcess, FlushDataTrace);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GETrackCommit, OnTrackCommit);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamMemberChanged, OnTeamMemberChanged);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamMemHPMPChanged, UpdateTeammateHpMpInfo);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamMemBuffChanged, UpdateTeammateBuffInfo);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GETeamPoPChatInfoChanged, OnChatInfoChanged);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamIdentityChanged, OnTeamFalgChanged);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEAllInterfaceShowFinish, InterfaceFinish);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMapIdChange, OnChangeMapId);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWildBossListChange, OnWildBossListChange);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWildBossPlayerDamageChange, OnPlayerDamageChange);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshDungeonStar, InitDungeonGoal);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWildBossShowStateChange, OnWildBossShowChange);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWorldBossDamageNotice, OnWorldBossDamageNotice);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamApplyerChanged, FlushApplyerCount);
		

        m_EventRegisted = false;
    }

	/// <summary>
	/// Ignores events that do not carry exactly one parameter. Otherwise it re-seats all heads from
	/// TeamManager and then shows either the create/join buttons (p0) or the member info and action
	/// rows (p1, p2).
	/// </summary>
	void OnTeamMemberChanged(ClientEvent eve)
	{
		if (null == eve || eve.GetParametersCout() != 1)
		{
			return;
		}

		InitTeamUI();
        if (Singleton<TeamManager>.GetInstance().IsInTeam())
        {
            NGUITools.SetActive(m_TeamBtnObj, false);
            NGUITools.SetActive(m_TeamInfoObj, true);
            NGUITools.SetActive(m_TeamOtherObj, true);
        }
        else
        {
            NGUITools.SetActive(m_TeamBtnObj, true);
            NGUITools.SetActive(m_TeamInfoObj, false);
            NGUITools.SetActive(m_TeamOtherObj, false);
        }
	}

    /// <summary>
    /// Refreshes the leader mark on every head, then applies the same in-team or not-in-team
    /// visibility as OnTeamMemberChanged.
    /// </summary>
    void OnTeamFalgChanged(ClientEvent eve)
    {
        if (m_UITeamMateHeads == null) return;

        for (int i = 0; i < m_UITeamMateHeads.Length; i++)
        {
            m_UITeamMateHeads[i].FlushLeaderFlag();
        }

        if (Singleton<TeamManager>.GetInstance().IsInTeam())
        {
            NGUITools.SetActive(m_TeamBtnObj, false);
            NGUITools.SetActive(m_TeamInfoObj, true);
            NGUITools.SetActive(m_TeamOtherObj, true);
        }
        else
        {
            NGUITools.SetActive(m_TeamBtnObj, true);
            NGUITools.SetActive(m_TeamInfoObj, false);
            NGUITools.SetActive(m_TeamOtherObj, false);
        }
    }

    /// <summary>
    /// The event argument is not read, so InitTeamUI calls this with null; the team tab dot is
    /// shown whenever there is at least one pending applicant.
    /// </summary>
    void FlushApplyerCount(ClientEvent eve)
    {
        int curApplyersCount = Singleton<TeamManager>.GetInstance().GetApplyersCount();
        // 显示红点
        if (mTeamRedDot != null)
        {
            mTeamRedDot.SetActive(curApplyersCount > 0 ? true : false);
        }
    }

	/// <summary>
	/// The single byte parameter is a team member index; only heads whose mTeamMateIndex equals it
	/// get the new HP and MP values.
	/// </summary>
	void UpdateTeammateHpMpInfo(ClientEvent eve)
	{
		if (null == m_UITeamMateHeads)
		{
			return;
		}

		if (eve.GetParametersCout() != 1)
		{
			return;
		}

		byte index = 0;
		eve.GetParameterByte(ref index, 0);
		CTeamMemberDataEx data = Singleton<TeamManager>.GetInstance().GetTeamMember(index);
		if (null == data)
		{
			return;
		}
		for (int i = 0; i < m_UITeamMateHeads.Length; i++)
		{
			if (null == m_UITeamMateHeads[i])
			{
				continue;
			}
			if (index == m_UITeamMateHeads[i].mTeamMateIndex)
			{
				m_UITeamMateHeads[i].FlushHP(data.CurHp, data.MaxHp);
				m_UITeamMateHeads[i].FlushMP(data.CurMp, data.MaxMp);
			}
		}
	}

	void UpdateTeammateBuffInfo(ClientEvent eve)
	{
		if (null == m_UITeamMateHeads)
		{
			return;
		}

		if (eve.GetParametersCout() != 1)
		{
			return;
		}

		byte index = 0;
		eve.GetParameterByte(ref index, 0);
		CTeamMemberDataEx data = Singleton<TeamManager>.GetInstance().GetTeamMember(index);
		if (null == data)
		{
			return;
		}
		for (int i = 0; i < m_UITeamMateHeads.Length; i++)
		{
			if (null == m_UITeamMateHeads[i])
			{
				continue;
			}
			if (index == m_UITeamMateHeads[i].mTeamMateIndex)
			{
				m_UITeamMateHeads[i].FlushBuffInfo(data);

			}
		}
	}

	/// <summary>
	/// Expects the sender's full id at position 0 and the text at position 1. The bubble is shown
	/// only on the head whose member matches that id and whose data reports Present.
	/// </summary>
	void OnChatInfoChanged(ClientEvent eve)
	{
		if (null == m_UITeamMateHeads)
		{
			return;
		}

		if (null == eve || eve.GetParametersCout() < 2)
		{
			return;
		}

		UInt64 fullId = 0;
		string text = string.Empty;
		eve.GetParameter<UInt64>(ref fullId, 0);
		eve.GetParameter<string>(ref text, 1);
		for (int i = 0; i < m_UITeamMateHeads.Length; i++)
		{
			if (null == m_UITeamMateHeads[i])
			{
				continue;
			}
			CTeamMemberDataEx data = Singleton<TeamManager>.GetInstance().GetTeamMember(m_UITeamMateHeads[i].mTeamMateIndex);
			if (null == data)
			{
				continue;
			}

			if (data.FullId == fullId && data.Present)
			{
				m_UITeamMateHeads[i].FlushChatInfo(text);
			}
		}
	}

	/// <summary>
	/// Member indices are assigned to heads in list order; empty slots get -1, which becomes 255
	/// when cast to byte. For example, members [0, 3] give heads 0 to 3 the indices 0, 3, 255, 255.
	/// </summary>
	void InitTeamUI()
	{
		List<int> memberIndex = Singleton<TeamManager>.GetInstance().GetAllTeamMembersIndex();
		for (byte i = 0; i < m_UIMateCount; i++)
		{
			int index = -1;
			if (null != memberIndex && memberIndex.Count > i)
			{
				index = memberIndex[i];
			}
			OnTeamMemberChanged((byte)i, (byte)index);
		}

        FlushApplyerCount(null);
	}

	/// <summary>
	/// Binds the head at clientIndex to index. If that head is null, the last head still holding
	/// 255 is used instead; if none is free, nothing changes.
	/// </summary>
	void OnTeamMemberChanged(byte clientIndex, byte index, bool IsPop = false)
	{
		if (null == m_UITeamMateHeads)
		{
			return;
		}

		CUITeamMateHead uiMate = null;
		for (int i = 0; i < m_UITeamMateHeads.Length; i++)
		{
			if (null == m_UITeamMateHeads[i])
			{
				continue;
			}
			if (i == clientIndex)
			{
				m_UITeamMateHeads[i].mTeamMateIndex = index;
				uiMate = m_UITeamMateHeads[i];
				break;
			}
			else if (m_UITeamMateHeads[i].mTeamMateIndex == 255)
			{
				uiMate = m_UITeamMateHeads[i];
			}
		}

		if (null == uiMate)
		{
			return;
		}

		uiMate.SetMateIndex(index, true);
	}

	void OnTimeChange(float time)
	{

	}

	//时间到销毁倒计时对象
	void OnTimeUp()
	{
		if (m_RegistInfo != null)
		{
			Singleton<CountDownManager>.GetInstance().CancleCountDown(ref m_RegistInfo);
			m_RegistInfo = null;

			for (int i = 0; i < m_UITeamMateHeads.Length; i++)
			{
				if (null == m_UITeamMateHeads[i])
				{
					continue;
				}
				CTeamMemberDataEx data = Singleton<TeamManager>.GetInstance().GetTeamMember(m_UITeamMateHeads[i].mTeamMateIndex);
				if (null == data)
				{
					continue;
				}

				m_UITeamMateHeads[i].FlushChatInfo(string.Empty);
			}
		}
	}


	void OnClickCreateTeamBtn()
	{
		Singleton<TeamManager>.GetInstance().OnTeamBtnClicked();
	}

	void OnClickJoinTeamBtn()
	{
		List<string> param = new List<string>()
		{
			"2",
		};
		// Opens team_panel with a single "2" parameter; what that value selects is decided by the
		// team panel.
		GameUIManager.instance.ShowWindow("team_panel", true, param);
	}

	void OnFollowBtnClick()
	{
		// The request carries whether the local player is the team leader.
		LorvoNor.MsgTeam.SendTeamAIRequest(Singleton<TeamManager>.GetInstance().IsLeader());
	}

	/// <summary>
	/// Only sendText is used, and it is sent to the team channel.
	/// </summary>
	void SendChatMessage(string privateText, string sendText)
	{
		Singleton<T3GameClient.ChatManager>.GetInstance().SendChannelChat(TChatChannel.team, sendText);
	}

	/// <summary>
	/// Holding the button records on the team channel, and releasing stops it; the recorded result
	/// arrives through SendChatMessage.
	/// </summary>
	void OnVoicePress(GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			VoiceManager.instance.SetMessageDlg(new VoiceManager.SendMessage(SendChatMessage));
			VoiceManager.instance.StartRecord(TChatChannel.team, 0);
		}
		else
		{
			VoiceManager.instance.StopRecord();
		}
	}

	void OnChatBtnClick()
	{
		// The guide flag is cleared first, so the team chat window opens unless ChatManager
		// reports the flag as set again.
		Singleton<T3GameClient.ChatManager>.GetInstance().SetIsGuide(false);
		if (Singleton<T3GameClient.ChatManager>.GetInstance().GetIsGuide())
		{
			return;
		}
		Singleton<T3GameClient.ChatManager>.GetInstance().ShowChatWindow(TChatChannel.team, null);
	}

	#endregion

	#region 任务

	/// <summary>
	/// Rebuilds the quest list from QuestMgrEx: drops null entries and types 4, 5, 6 and 19, keeps
	/// state 2 or higher and types 0, 9 and 20, then makes sure one type 1 quest and, when there is
	/// no type 9, one of types 3, 16 or 17 are present. Example: [type 1 state 0, type 3 state 1,
	/// type 9 state 0] keeps only type 9, then adds the type 1 quest, and no 3/16/17 quest because
	/// type 9 is present.
	/// </summary>
	private void InitTaskUIEx()
	{
		// With no quests the list view is cleared and the task red dot keeps its previous state.
		if (null == Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList || 0 == Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList.Count)
		{
			if (null != m_TaskItemListView)
			{
				m_TaskItemListView.Clear();
			}
			return;
		}
		List<PBQuest> list = new List<PBQuest>();
		list.Clear();

        for (int i = 0; i < Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList.Count; i++)
        {
            if (null == Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i])
            {
                continue;
            }

            if (Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 4 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 6 ||
                    Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 5 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 19)//野外任务不显示
            {
                continue;
            }

            // State 2 or above is kept for any type not excluded above; types 0, 9 and 20 are kept
            // at any state.
            if (Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_state >= 2 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 0
            || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 9 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 20)
            {
                list.Add(Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i]);
            }
        }

		bool hasMainQuest = false;
		for (int i = 0; i < list.Count;i++ )
		{
			if (null == list[i])
			{
				continue;
			}
			if (list[i].quest_type == 1)
			{
				hasMainQuest = true;
				break;
			}
		}

		//添加一个主线任务
		if (!hasMainQuest)
		{
			// The main quest is added from the full list whatever its state, and only the first
			// type 1 found.
			for (int i = 0; i < Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList.Count; i++)
			{
				if (null == Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i])
				{
					continue;
				}
				if (Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 1)
				{
					list.Add(Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i]);
					break;
				}
			}
		}

		bool hasActive = false;
		for (int i = 0; i < list.Count; i++)
		{
			if (null == list[i])
			{
				continue;
			}
			if (list[i].quest_type == 9)
			{
				hasActive = true;
				break;
			}
		}

		//如果没有做过活动,添加显示一个活动任务
		if (!hasActive)
		{
			bool bHasSpecialQuest = false;
			for (int i = 0; i < list.Count; i++)
			{
				if (null == list[i])
				{
					continue;
				}
				if (list[i].quest_type == 3 || list[i].quest_type == 16 || list[i].quest_type == 17)
				{
					bHasSpecialQuest = true;
					break;
				}
			}

			// Only one of types 3, 16 or 17 is ever added, and only when none already passed the
			// filter.
			if (!bHasSpecialQuest)
			{
				for (int i = 0; i < Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList.Count; i++)
				{
					if (null == Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i])
					{
						continue;
					}
					if (Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 3 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 16 || Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i].quest_type == 17)
					{
						list.Add(Singleton<QuestMgrEx>.GetInstance().mCurAllQuestList[i]);
						break;
					}
				}
			}
		}


		// Sorting happens before the view is touched, so list order here is display order.
		list = Singleton<QuestMgrEx>.GetInstance().SortList(list);

		// With no list view the method returns before updating the task red dot.
		if (null == m_TaskItemListView)
		{
			return;
		}

		int listCount = list.Count;

		int index = 0;
		for (; index < listCount; index++)
		{
			if (null == list[index])
			{
				continue;
			}
			UITaskItem item;
			// Slots are reused by position and new ones are appended only when the list is longer
			// than the view.
			if (index >= m_TaskItemListView.GetCount())
			{
				item = m_TaskItemListView.AddElmToList<UITaskItem>();
			}
			else
			{
				item = m_TaskItemListView.GetElmBySlot(index) as UITaskItem;
			}
			if (null == item)
			{
				continue;
			}
			item.InitTask(list[index]);
			item.SetActive(true);
		}

		// Leftover slots beyond the current list length are hidden, not removed, so the next
		// rebuild can reuse them.
		for (; index < m_TaskItemListView.GetCount(); index++)
		{
			UITaskItem item = m_TaskItemListView.GetElmBySlot(index) as UITaskItem;
			if (null == item)
			{
				continue;
			}
			item.SetActive(false);
		}

		// The task tab dot follows QuestMgrEx's daily red dot count: shown when it is above zero,
		// hidden otherwise.
		if(Singleton<QuestMgrEx>.GetInstance().GetDailyRedDot()>0)
		{
			if(mTaskRedDot!=null)
			mTaskRedDot.SetActive(true);
		}
		else
		{
			if (mTaskRedDot != null)
				mTaskRedDot.SetActive(false);
		}
	}

	string GetNPCEntityStr(string orginalStr)
	{
		if (string.IsNullOrEmpty(orginalStr))
		{
			return string.Empty;
		}

		// Every occurrence of creature_name is replaced with creature; null or empty input returns
		// an empty string.
		orginalStr = orginalStr.Replace("creature_name", "creature");
		return orginalStr;
	}

	string GetSubString(string SrcStr)
	{
		if (string.IsNullOrEmpty(SrcStr))
		{
			return string.Empty;
		}

		// The marker text comes from the static string table under the key zhuxianTracking; if it
		// is absent the source is returned unchanged.
		int subPos = SrcStr.IndexOf(GalsaTix.StringManagerParser.instance().GetStaticStringVal("zhuxianTracking"));
		if (subPos == -1)
		{
			return SrcStr;
		}

		// The result starts one character after where the marker begins and runs through the next
		// space. For example, "ab:cd ef" with marker ":" at 2 and a space at 5 gives Substring(3,
		// 3) = "cd ".
		int subLen = SrcStr.IndexOf(" ", subPos);
		if (subLen == -1)
		{
			// With no space after the marker, everything from one character past the marker start
			// to the end is returned.
			return SrcStr.Substring(subPos + 1, SrcStr.Length - subPos - 1);
		}

		string desStr = SrcStr.Substring(subPos + 1, subLen - subPos);
		return desStr;
	}

	void OnChangeTrack(ClientEvent eve)
	{
		InitTaskUIEx();
	}

    void FlushTrace(ClientEvent eve)
    {
        InitTaskUIEx();
    }
    void FlushDataTrace(ClientEvent eve)
    {
        InitTaskUIEx();
    }
	void OnTrackCommit(ClientEvent eve)
	{
		uint index = 0;
		eve.GetParameterUInt32(ref index, 0);
	}
	#endregion

    #region 切换整体面板

	/// <summary>
	/// Script-driven selection: isPlayerHandle is false, so the team view never opens team_panel
	/// from here.
	/// </summary>
	void  OnScriptClickTab(int index)
	{
		OnClickTabHandle(index);
	}

	void OnPlayerClickTab(int index)
	{
		OnClickTabHandle(index, true);
	}

	/// <summary>
	/// Maps a side index to a tab type. Index 0 gives e_WildBoss during a wild boss fight; inside a
	/// dungeon it gives e_Target when the map has a scene goal and e_Task when it does not;
	/// elsewhere it gives e_Task. Index 1 gives e_Team. Any other index falls through to e_Task
	/// without changing the side backgrounds.
	/// </summary>
	void OnClickTabHandle(int index, bool isPlayerHandle = false)
    {
        m_CurrentDirection = (ETabDirection)index;
        ETabType tabType = ETabType.e_Task;
        if (index == 0)
        {
			// In a wild boss fight, tab 0 opens the boss view.
			if(m_IsInWildBoss)
			{
				tabType = ETabType.e_WildBoss;
			}
            else if (m_IsInDungeon)
            {
                if (Singleton<CMapManager>.GetInstance().GetSceneMapGoal(Singleton<GameClient>.GetInstance().MapID))
                {
                    tabType = ETabType.e_Target;
                }
                else
                {
                    tabType = ETabType.e_Task;
                }
            }
            else
            {
                tabType = ETabType.e_Task;
            }
			if (null != m_LeftTabBg)
			{
				m_LeftTabBg.SetActive(true);
			}
			if (null != m_RightTabBg)
			{
				m_RightTabBg.SetActive(false);
			}
        }
        else if(index == 1)
        {
            tabType = ETabType.e_Team;
			if (null != m_LeftTabBg)
			{
				m_LeftTabBg.SetActive(false);
			}
			if (null != m_RightTabBg)
			{
				m_RightTabBg.SetActive(true);
			}
		}
        SetClickTab(tabType, isPlayerHandle);
    }

    void SetClickTab(ETabType tabType, bool isPlayerHandle = false)
    {
        // Every listed root and button must exist, or the selection is dropped and m_TabType keeps
        // its previous value.
        if (m_TaskGo == null || m_TeamGo == null || m_TaskTab == null || m_WildBossTab == null || m_TeamBtnObj == null || m_TeamInfoObj == null || m_GoalObj == null) return;
        m_TabType = tabType;
        switch(tabType)
        {
            case ETabType.e_Task:
                // A repeated task-tab selection while the task root is already visible posts
                // GEUIOPENByID with "2" instead of only switching views; the first selection after
                // OnShow never does.
                if (!m_IsFirstClickTask && m_TaskGo.activeSelf)
                {
                    ClientEvent even = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIOPENByID);
                    if (even != null)
                        even.AddParameter(2.ToString());
                }
                m_IsFirstClickTask = false;
                NGUITools.SetActive(m_TaskTab.gameObject, true);
                NGUITools.SetActive(m_WildBossTab.gameObject, false);
                NGUITools.SetActive(m_GoalBtn.gameObject, false);
                NGUITools.SetActive(m_TaskGo, true);
                NGUITools.SetActive(m_TeamGo, false);
                NGUITools.SetActive(m_GoalObj, false);
                SetWildBossGoActive(false);
                break;
            case ETabType.e_Team:
                // The team_panel window opens only on a player click while the team view is
                // already visible, and not on the first click after OnShow.
                if (isPlayerHandle && !m_IsFirstClickTeam && m_TeamGo.activeSelf)
                {
                    GameUIManager.instance.ShowWindow("team_panel", true);
                }

                m_IsFirstClickTeam = false;
                // While the team view is open, the left tab slot shows whichever left-side tab
                // applies to the scene: the boss tab, the goal tab, or the task tab.
                if (m_IsInWildBoss)
                {
					m_TaskTab.gameObject.SetActive(false);
                    m_WildBossTab.gameObject.SetActive(true);
                    m_GoalBtn.gameObject.SetActive(false);
                }
                else if (m_IsInDungeon)
                {
                    if (Singleton<CMapManager>.GetInstance().GetSceneMapGoal(Singleton<GameClient>.GetInstance().MapID))
                    {
                        m_TaskTab.gameObject.SetActive(false);
                        m_WildBossTab.gameObject.SetActive(false);
                        m_GoalBtn.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_TaskTab.gameObject.SetActive(true);
                        m_WildBossTab.gameObject.SetActive(false);
                        m_GoalBtn.gameObject.SetActive(false);
                    }

                }
                else
                {
                    m_TaskTab.gameObject.SetActive(true);
                    m_WildBossTab.gameObject.SetActive(false);
                    m_GoalBtn.gameObject.SetActive(false);
                }
                NGUITools.SetActive(m_TeamGo, true);
                NGUITools.SetActive(m_TaskGo, false);
                NGUITools.SetActive(m_GoalObj, false);
                NGUITools.SetActive(m_WildBossListPaGo, false);

                if (Singleton<TeamManager>.GetInstance().IsInTeam())
                {
                    NGUITools.SetActive(m_TeamBtnObj, false);
                    NGUITools.SetActive(m_TeamInfoObj, true);
                    NGUITools.SetActive(m_TeamOtherObj, true);
                }
                else
                {
                    NGUITools.SetActive(m_TeamBtnObj, true);
                    NGUITools.SetActive(m_TeamInfoObj, false);
                    NGUITools.SetActive(m_TeamOtherObj, false);
                }

                break;
			// All three boss types share one view: the damage list and the boss tab.
			case ETabType.e_WildBoss:
            case ETabType.e_GuildBoss:
            case ETabType.e_WorldBoss:
				{
					SetWildBossGoActive(true);
				NGUITools.SetActive(m_WildBossTab.gameObject, true);
				NGUITools.SetActive(m_TaskTab.gameObject, false);
				NGUITools.SetActive(m_GoalBtn.gameObject, false);
				NGUITools.SetActive(m_TaskGo, false);
				NGUITools.SetActive(m_TeamGo, false);
				NGUITools.SetActive(m_GoalObj, false);
                }
				break;
            case ETabType.e_Target:
                NGUITools.SetActive(m_GoalBtn.gameObject, true);
                NGUITools.SetActive(m_TaskTab.gameObject, false);
				NGUITools.SetActive(m_WildBossTab.gameObject, false);
				NGUITools.SetActive(m_TaskGo, false);
                NGUITools.SetActive(m_TeamGo, false);
                NGUITools.SetActive(m_GoalObj, true);
				SetWildBossGoActive(false);
				break;
            default:
                break;
        }
        // Runs after every switch so the tab highlight always matches m_TabType.
        SetButtonBg();
    }

	void SetWildBossGoActive(bool isShow)
	{
		if (m_WildBossTab == null || m_WildBossListPaGo == null) return;
		NGUITools.SetActive(m_WildBossTab.gameObject, isShow);
		NGUITools.SetActive(m_WildBossListPaGo, isShow);
	}

    /// <summary>
    /// The selected tab uses its pressed sprite as its normal and hover sprite, and the others use
    /// their disabled sprite. e_GuildBoss, e_WorldBoss, e_Inspire and e_Max have no case, so the
    /// sprites stay as they were.
    /// </summary>
    void SetButtonBg()
    {
        if (m_TaskTab == null || m_TeamTab == null || m_WildBossTab == null || m_GoalBtn == null) return;
        switch(m_TabType)
        {
            case ETabType.e_Task:
                m_TaskTab.normalSprite = m_TaskTab.pressedSprite;
                m_TaskTab.hoverSprite = m_TaskTab.pressedSprite;
                m_TeamTab.normalSprite = m_TeamTab.disabledSprite;
                m_TeamTab.hoverSprite = m_TeamTab.disabledSprite;
                m_WildBossTab.normalSprite = m_WildBossTab.disabledSprite;
                m_WildBossTab.hoverSprite = m_WildBossTab.disabledSprite;
                m_GoalBtn.normalSprite = m_GoalBtn.disabledSprite;
                m_GoalBtn.hoverSprite = m_GoalBtn.disabledSprite;
                break;
            case ETabType.e_Team:
                m_TaskTab.normalSprite = m_TaskTab.disabledSprite;
                m_TaskTab.hoverSprite = m_TaskTab.disabledSprite;
                m_TeamTab.normalSprite = m_TeamTab.pressedSprite;
                m_TeamTab.hoverSprite = m_TeamTab.pressedSprite;
                m_WildBossTab.normalSprite = m_WildBossTab.disabledSprite;
                m_WildBossTab.hoverSprite = m_WildBossTab.disabledSprite;
                m_GoalBtn.normalSprite = m_GoalBtn.disabledSprite;
                m_GoalBtn.hoverSprite = m_GoalBtn.disabledSprite;
                break;
            case ETabType.e_WildBoss:
                m_TaskTab.normalSprite = m_TaskTab.disabledSprite;
                m_TaskTab.hoverSprite = m_TaskTab.disabledSprite;
                m_TeamTab.normalSprite = m_TeamTab.disabledSprite;
                m_TeamTab.hoverSprite = m_TeamTab.disabledSprite;
                m_WildBossTab.normalSprite = m_WildBossTab.pressedSprite;
                m_WildBossTab.hoverSprite = m_WildBossTab.pressedSprite;
                m_GoalBtn.normalSprite = m_GoalBtn.disabledSprite;
                m_GoalBtn.hoverSprite = m_GoalBtn.disabledSprite;
                break;
            case ETabType.e_Target:
                m_TaskTab.normalSprite = m_TaskTab.disabledSprite;
                m_TaskTab.hoverSprite = m_TaskTab.disabledSprite;
                m_TeamTab.normalSprite = m_TeamTab.disabledSprite;
                m_TeamTab.hoverSprite = m_TeamTab.disabledSprite;
                m_WildBossTab.normalSprite = m_WildBossTab.disabledSprite;
                m_WildBossTab.hoverSprite = m_WildBossTab.disabledSprite;
                m_GoalBtn.normalSprite = m_GoalBtn.pressedSprite;
                m_GoalBtn.hoverSprite = m_GoalBtn.pressedSprite;
                break;
            default:
                break;
        }
    }

	void InterfaceFinish(ClientEvent eve)
	{
		if (eve == null)
		{
			return;
		}
		
	}
    #endregion

    #region 副本

    /// <summary>
    /// Each map change resets all three star slots to an empty label and the xinghuide sprite
    /// before deciding whether the new scene is a dungeon.
    /// </summary>
    void OnChangeMapId(ClientEvent eve)
    {
		if (m_TaskTab == null || mDungeonDate == null)
		{
			return;
		}
		for (int i = 0; i < mDungeonDate.Length; i++)
		{
			if (mDungeonDate[i] == null)
			{
				continue;
			}
			if (mDungeonDate[i].mLabel != null)
			{
				mDungeonDate[i].mLabel.text = string.Empty;
			}
			if (mDungeonDate[i].mSprite != null)
			{
				mDungeonDate[i].mSprite.spriteName = "xinghuide";
			}
		}
		if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Wild || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.esPT_BianJing)
		{
			Singleton<DungeonManager>.GetInstance().SetPlaying(false);
			m_IsInDungeon = false;
			// Outside a dungeon, a panel already on the task tab is left alone; any other view is
			// switched back through side 0.
			if (m_TabType == 0)
			{
				return;
			}
            if (m_TaskGo != null)
            {
                m_TaskGo.SetActive(false);
            }
            
            OnScriptClickTab(0);
		}
		else
		{
			m_IsInDungeon = true;
			// A dungeon with a scene goal loads its stars and opens side 0, which resolves to the
			// goal view; a dungeon without one opens the team view.
			if (Singleton<CMapManager>.GetInstance().GetSceneMapGoal(Singleton<GameClient>.GetInstance().MapID))
			{
				InitDungeonGoalInfo();
				OnScriptClickTab(0);
			}
			else
			{
				OnScriptClickTab(1);
			}
		}
    }
    #endregion

    #region 共同处理

    /// <summary>
    /// Posts the current m_IsShow before toggling, so listeners and MenuManager see the state from
    /// before the click. Forward plays the collapse in reverse, and the panel hides when it
    /// finishes; Reverse drops that pending callback, plays forward, and shows the panel at once.
    /// The arrow turns 180 degrees on Y on each click.
    /// </summary>
    void OnClickShrinkBtn()
    {
        Singleton<MenuManager>.GetInstance().m_QuestTrackingIsShow = m_IsShow;
        ClientEvent even = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETaskPanelDirChange);
        if (even != null)
            even.AddParameter(m_IsShow);
        if (m_TweenPosition != null)
        {
            if (m_TweenPosition.direction == AnimationOrTween.Direction.Forward)
            {
                m_TweenPosition.PlayReverse();
                m_TweenDelegate = EventDelegate.Set(m_TweenPosition.onFinished, TweenPositionFinish);
            }
            else if (m_TweenPosition.direction == AnimationOrTween.Direction.Reverse)
            {
                m_TweenPosition.RemoveOnFinished(m_TweenDelegate);
                m_TweenPosition.PlayForward();
                m_IsShow = true;
                SetBgActive();
            }
        }

        if (m_ArrarwGo != null)
        {
            m_ArrarwGo.transform.Rotate(new Vector3(0, 180, 0));
        }
    }

    void TweenPositionFinish()
    {
        m_IsShow = false;
        SetBgActive();
    }

    /// <summary>
    /// Only the root of the current tab follows m_IsShow; the goal and guild boss views have no
    /// branch here.
    /// </summary>
    void SetBgActive()
    {
        NGUITools.SetActive(m_BgGo, m_IsShow);
        if (m_TabType == 0) 
            NGUITools.SetActive(m_TaskGo, m_IsShow);
		else if (m_TabType == ETabType.e_WildBoss)
		{
			NGUITools.SetActive(m_WildBossListPaGo, m_IsShow);
		}
        else if (m_TabType == ETabType.e_Team)
            NGUITools.SetActive(m_TeamGo, m_IsShow);
    }

	#endregion

	#region 野外boss
	/// <summary>
	/// The boss list in parameter 0 replaces the stored list, and then the ranking rows are
	/// rebuilt.
	/// </summary>
	void OnWildBossListChange(ClientEvent eve)
	{
		if (null == eve || null == m_WildBossNodeList)
		{
			return;
		}
		m_WildBossList.Clear();
		eve.GetParameter<List<WildBossData>>(ref m_WildBossList, 0);
		UpdatePlayerDamageList();
	}

	/// <summary>
	/// Ignored inside a dungeon and until the panel's widgets exist. Entering a fight only stores
	/// the flag, so the boss view appears on the next side 0 selection. Leaving clears the player
	/// row and the ranking and returns to the task view, unless no tab or the task tab is current.
	/// </summary>
	void OnWildBossShowChange(ClientEvent eve)
	{
        if (m_TaskGo == null || m_TaskTab == null || m_WildBossListPaGo == null || m_WildBossTab == null || m_IsInDungeon)
        {
            return;
        }
		eve.GetParameterBool(ref m_IsInWildBoss, 0);
		if (m_IsInWildBoss)
		{
		}
		else
		{
			UpdatePlayerDamage(null);
			if (null != m_WildBossList)
			{
				m_WildBossList.Clear();
			}
			UpdatePlayerDamageList();
			if (m_TabType == 0 || m_TabType == ETabType.e_Max)
			{
				return;
            }
            SetClickTab(ETabType.e_Task);
		}
	}

	void OnPlayerDamageChange(ClientEvent eve)
	{
		if (null == eve)
		{
			return;
		}
		WildBossData data = new WildBossData();
		eve.GetParameter<WildBossData>(ref data, 0);
		UpdatePlayerDamage(data);
	}

	/// <summary>
	/// Rows are placed 30 units apart below the template, and each visible row's background height
	/// is added up. Example: three rows and a player row with background height 30 each give length
	/// 120 and a list background of 168; the player row sits at y = -10 - 3*34 = -112.
	/// </summary>
	void UpdatePlayerDamageList()
	{
		if (null == m_WildBossList || null == m_WildBossNodeList)
		{
			return;
		}

		WildBossHurtNode node;
		int index = 0;
		int length = 0;
		for (; index < m_WildBossList.Count; index++)
		{
			if (null == m_WildBossList[index])
			{
				continue;
			}
			// A new row is cloned only when the list is longer than the pool.
			if (index >= m_WildBossNodeList.Count)
			{
				node = new WildBossHurtNode();
				GameObject nodeGo = NGUITools.AddChild(m_WildBossListPaGo, m_WildBossListChildGo);
				node.InitNode(m_WildBossChildPosVec + new Vector3(0, -30 * index, 0), nodeGo);
				m_WildBossNodeList.Add(node);
			}
			else {
				node = m_WildBossNodeList[index];
			}
			if (null == node)
			{
				continue;
			}
			node.UpdateNodeData(m_WildBossList[index], index);
			node.SetNodeActive(true);
			length += node.GetBgHeight();
		}

		//删除多于
		for (; index < m_WildBossNodeList.Count; index++)
		{
			if (null == m_WildBossNodeList[index])
			{
				continue;
			}
			m_WildBossNodeList[index].SetNodeActive(false);
		}

		//处理玩家
		if (null != m_MyWildBossDamageNode)
		{
			length += m_MyWildBossDamageNode.GetBgHeight();
			m_MyWildBossDamageNode.SetPlayerPos(m_WildBossList.Count);
		}

		if (null != m_WildBossBgSp)
		{
			// 48 is added to the summed row heights to get the list background height.
			m_WildBossBgSp.height = length + 48;
		}
	}

	/// <summary>
	/// A null argument clears the player row's damage and name labels.
	/// </summary>
	void UpdatePlayerDamage(WildBossData bossData)
	{
		if (null == m_MyWildBossDamageNode)
		{
			return;
		}

		m_MyWildBossDamageNode.UpdateNodeData(bossData, 0, true);
	}

    void UpdateWildBossListBgLength()
    {

    }



    /// <summary>
    /// Clears the countdown state and stops the timer, then loads the current dungeon detail. If
    /// none is loaded, it looks up the dungeon sheet for the current map ID, sets that detail and
    /// reads it again. It stops if the detail, DungeonManager's m_starnode or the star list is
    /// missing.
    /// </summary>
    void InitDungeonGoalInfo()
	{
		mCountTime = 0;
		mTimelime = null;
		mTimelimtLabel = string.Empty;
		CancelInvoke("UpdateTimeLimit");
		T3GameClient.DungeonDetail data = T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurrentDungeonDetail();
		if (data == null || data.StaticSheet == null)
		{
			string dungeonSheet = T3GameClient.Singleton<T3GameClient.CMapManager>.GetInstance().GetDungeonSheet(T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().MapID);

			uint sheetID = Singleton<SheetManager>.GetInstance().GetSheetIDByName(dungeonSheet);
			T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().SetCurDungeonDetail(sheetID);
			data = T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurrentDungeonDetail();
			if (data == null || data.StaticSheet == null)
			{
				return;
			}
		}
		if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().m_starnode == null)
		{
			return;
		}
		if(data.StaticSheet.GetStarInfo() == null)
		{
			return;
		}
		// Stars with empty text are skipped, and stars past the third slot are not shown.
		for (int i = 0; i < data.StaticSheet.GetStarInfo().Length; i++)
		{
			BellaZo.DfnDungeonStar star = data.StaticSheet.GetStarInfo()[i];
			if (star == null || string.IsNullOrEmpty(star.starText))
			{
				continue;
			}
			if (i < mDungeonDate.Length && mDungeonDate[i] != null)
			{
				RefreshStarStatus(mDungeonDate[i], star);
			}
		}
	}

	/// <summary>
	/// Handles one star update. Only the slot whose index equals star.starIndex is rewritten, and
	/// only if that index is below 3. Countdown, count and percent stars get the matching label
	/// format, and any other star is checked against the state from starendstate.
	/// </summary>
	void InitDungeonGoal(ClientEvent eve)
	{
		if (eve == null)
		{
			return;
		}
		T3GameClient.DungeonManager.starInfo star = null;
		eve.GetParameter<T3GameClient.DungeonManager.starInfo>(ref star, 0);

		T3GameClient.DungeonDetail data = T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurrentDungeonDetail();
		if (data == null || data.StaticSheet == null)
		{
			return;
		}
		if (data.StaticSheet.GetStarInfo() == null)
		{
			return;
		}
		if (star == null)
		{
			return;
		}
		string str = string.Empty;
		for (int i = 0; i < data.StaticSheet.GetStarInfo().Length; i++)
		{
			if (i < mDungeonDate.Length && mDungeonDate[i] != null && i == star.starIndex)
			{
				BellaZo.DfnDungeonStar dDungeonStar = data.StaticSheet.GetStarInfo()[i];
				if (dDungeonStar == null)
				{
					continue;
				}
				ZentaRix.EStarRating_State state = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetStarRatingType(dDungeonStar.starendstate);
                if (dDungeonStar.starshowcd > 0)
				{

					// A finished or unset countdown stops the repeating update, so this event's
					// text is not overwritten a second later.
					if (mCountTime <= 0)
					{
						CancelInvoke("UpdateTimeLimit");
					}
					// For countdown stars, starType 1 gives a green label with sprite xing1 and
					// any other value gives red with xing2. The time shown is the remaining
					// mCountTime, not a value from the event.
					if (star.starType == 1)
					{
						string time = string.Empty;
                        ClientRTextSupport.GetLocalTimeRTextEx((uint)mCountTime, ClientRTextSupport.TDateTimeType.enDatemmss, ref time);

						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.text = string.Format("{0}：{1}", dDungeonStar.starText, time);
							mDungeonDate[i].mLabel.color = Color.green;
						}
						if (mDungeonDate[i].mSprite != null)
						{
							mDungeonDate[i].mSprite.spriteName = "xing1";
						}

					}
					else
					{
						string time = string.Empty;
						ClientRTextSupport.GetLocalTimeRTextEx((uint)mCountTime, ClientRTextSupport.TDateTimeType.enDatemmss, ref time);

						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.text = string.Format("{0}：{1}", dDungeonStar.starText, time);
							mDungeonDate[i].mLabel.color = Color.red;
						}
						if (mDungeonDate[i].mSprite != null)
						{
							mDungeonDate[i].mSprite.spriteName = "xing2";
						}
					}
				}
                else if (dDungeonStar.starshowcount > 0)
				{
					if (dDungeonStar.starParam == 1)
					{
						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.text = dDungeonStar.starText;
						}
						if (star.starType == 1)
						{
							if (mDungeonDate[i].mSprite != null)
							{
								mDungeonDate[i].mSprite.spriteName = "xing1";
							}
							if (mDungeonDate[i].mLabel != null)
							{
								mDungeonDate[i].mLabel.color = Color.green;
							}
						}
						if (star.starType == 2)
						{
							if (mDungeonDate[i].mSprite != null)
							{
								mDungeonDate[i].mSprite.spriteName = "xing2";
							}
							if (mDungeonDate[i].mLabel != null)
							{
								mDungeonDate[i].mLabel.color = Color.red;
							}
						}
					}
					else
					{
						// Multi-step count stars show progress as value/target, for example
						// starVal 3 and starParam 5 give "text：3/5". Only starType 1 changes
						// colour and sprite here.
						str = string.Format("{0}/{1}", star.starVal.ToString(), dDungeonStar.starParam.ToString());

						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.text = string.Format("{0}：{1}", dDungeonStar.starText, str);
						}
						if (star.starType == 1)
						{
							if (mDungeonDate[i].mSprite != null)
							{
								mDungeonDate[i].mSprite.spriteName = "xing1";
							}
							if (mDungeonDate[i].mLabel != null)
							{
								mDungeonDate[i].mLabel.color = Color.green;
							}
						}
					}
				}
                else if (dDungeonStar.starshowpercent > 0)
                {
                    // Percent stars append the value to the star text, so 40 becomes "text：40%".
                    // Type 1 is green with xing1, type 0 white with xing1, and anything else red
                    // with xing2.
                    str = string.Format("：{0}%", star.starVal.ToString());
                    if (mDungeonDate[i].mLabel != null)
                    {
                        mDungeonDate[i].mLabel.text = dDungeonStar.starText + str;
                    }

                    if (star.starType == 1)
                    {
                        if (mDungeonDate[i].mSprite != null)
                        {
                            mDungeonDate[i].mSprite.spriteName = "xing1";
                        }
                        if (mDungeonDate[i].mLabel != null)
                        {
                            mDungeonDate[i].mLabel.color = Color.green;
                        }
                    }
					else if(star.starType == 0)
					{
						if (mDungeonDate[i].mSprite != null)
						{
							mDungeonDate[i].mSprite.spriteName = "xing1";
						}
						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.color = Color.white;
						}
					}
                    else
                    {
                        if (mDungeonDate[i].mSprite != null)
                        {
                            mDungeonDate[i].mSprite.spriteName = "xing2";
                        }
                        if (mDungeonDate[i].mLabel != null)
                        {
                            mDungeonDate[i].mLabel.color = Color.red;
                        }
                    }
                }
				else
				{
					// Stars without a counter pass when starType equals the end state derived from
					// starendstate.
					if (star.starType == (int)state)
					{
						if (mDungeonDate[i].mSprite != null)
						{
							mDungeonDate[i].mSprite.spriteName = "xing1";
						}
						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.color = Color.green;
						}
					}
					else if (star.starType != (int)state)
					{
						if (mDungeonDate[i].mSprite != null)
						{
							mDungeonDate[i].mSprite.spriteName = "xing2";
						}
						if (mDungeonDate[i].mLabel != null)
						{
							mDungeonDate[i].mLabel.color = Color.red;
						}
					}
					if (mDungeonDate[i].mLabel != null)
					{
						mDungeonDate[i].mLabel.text = dDungeonStar.starText;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets a slot's opening state when a dungeon loads. The label is reset to white, the text is
	/// formatted by star kind, and the sprite is set from the begin state. Fail or zero gives
	/// xing2, Finish gives xing1, and any other state keeps the sprite set by OnChangeMapId.
	/// </summary>
	void RefreshStarStatus(DungeonGoal UInode,BellaZo.DfnDungeonStar star)
	{
		if (UInode == null || star == null)
		{
			return;
		}
		if (UInode.mLabel != null)
		{
			UInode.mLabel.color = Color.white;
		}
		string str = string.Empty;
		ZentaRix.EStarRating_State state = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetStarRatingType(star.starbeginstate);
		if (star.starshowcd > 0)
		{
			// A countdown star makes this slot the timer target and starts the one-second repeat
			// with starParam seconds. If more than one star has a countdown, the last one
			// processed owns the timer.
			mCountTime = star.starParam;
			mTimelime = UInode;
			mTimelimtLabel = star.starText;
			PlushTimeLimit();
			string time = string.Empty;
			ClientRTextSupport.GetLocalTimeRTextEx((uint)star.starParam,ClientRTextSupport.TDateTimeType.enDatemmss,ref time);
			if (UInode.mLabel != null)
			{
				UInode.mLabel.text = string.Format("{0}：{1}", star.starText, time);
				UInode.mLabel.color = Color.green;
			}
		}
        else if (star.starshowcount > 0)
		{
			if (star.starParam == 1)
			{
				if (UInode.mLabel != null)
				{
					UInode.mLabel.text = star.starText;
				}
				
			}
			else
			{
				// Count stars with a target above 1 start at 0 out of starParam, for example
				// "text：0/5".
				str = string.Format("{0}/{1}", "0", star.starParam.ToString());
				
				if (UInode.mLabel != null)
				{
					UInode.mLabel.text = string.Format("{0}：{1}", star.starText, str);
				}
			}
		}
        else if (star.starshowpercent > 0)
        {
            if (UInode.mLabel != null)
            {
                UInode.mLabel.text = star.starText;
            }
        }
		else
		{
			if (UInode.mLabel != null)
			{
				UInode.mLabel.text = star.starText;
			}
		}
		if (state == 0 || state == ZentaRix.EStarRating_State.enStarRatingState_Fail)
		{
			if (UInode.mSprite != null)
			{
				UInode.mSprite.spriteName = "xing2";
			}
		}
		if (state == ZentaRix.EStarRating_State.enStarRatingState_Finish)
		{
			if (UInode.mSprite != null)
			{
				UInode.mSprite.spriteName = "xing1";
			}
		}
	}

	/// <summary>
	/// Restarts the one-second repeat from now, with no delay, when time remains; otherwise it only
	/// cancels. OnShow calls this to resume a countdown paused by OnClose.
	/// </summary>
	void PlushTimeLimit()
	{
		if (mCountTime > 0)
		{
			CancelInvoke("UpdateTimeLimit");
			InvokeRepeating("UpdateTimeLimit", 0f, 1f);
		}
		else
		{
			CancelInvoke("UpdateTimeLimit");
		}
	    
	}

	/// <summary>
	/// Shows the current value and then decrements it, but only while QuestMgrEx.isTickFlag is set.
	/// Starting at 2, the label shows 2, 1 and 0 on three calls, and the repeat is cancelled once
	/// the value reaches -1.
	/// </summary>
	void UpdateTimeLimit()
	{
		string time = string.Empty;
		ClientRTextSupport.GetLocalTimeRTextEx((uint)mCountTime, ClientRTextSupport.TDateTimeType.enDatemmss, ref time);
		if (mTimelime != null && mTimelime.mLabel != null)
		{
			mTimelime.mLabel.text = string.Format("{0}：{1}", mTimelimtLabel, time);
		}
		if (Singleton<QuestMgrEx>.GetInstance().isTickFlag)
		    mCountTime--;
		if (mCountTime < 0)
		{
			CancelInvoke("UpdateTimeLimit");
		}
    }

    #endregion

    #region 世界Boss
    /// <summary>
    /// A world boss rank notice forces the shared boss ranking view (as e_GuildBoss) without a
    /// player click, then fills the ranking and the player's own row when present.
    /// </summary>
    void OnWorldBossDamageNotice(ClientEvent eve)
    {
        if (eve == null) return;
        PBMsgWorldBossRankNotice pkg = eve.GetParameter<PBMsgWorldBossRankNotice>(0);
        if (pkg == null) return;
        SetClickTab(ETabType.e_GuildBoss, false);
        if (pkg.rank_item != null)
        {
            UpdatePlayerDamageListByWorldBoss(pkg.rank_item);
        }

        if (pkg.rank_mine != null)
        {
            UpdatePlayerDamageByWorldBoss(pkg.rank_mine);
        }
    }

    /// <summary>
    /// Same layout as UpdatePlayerDamageList but driven by rank items, and it reuses the same row
    /// pool, so world and wild boss rankings overwrite each other's rows.
    /// </summary>
    void UpdatePlayerDamageListByWorldBoss(List<PBMsgWorldBossRankItem> list)
    {
        if (null == list || null == m_WildBossNodeList) return;

        WildBossHurtNode node;
        int index = 0;
        int length = 0;
        for (; index < list.Count; index++)
        {
            if (null == list[index])
                continue;
            if (index >= m_WildBossNodeList.Count)
            {
                node = new WildBossHurtNode();
                GameObject nodeGo = NGUITools.AddChild(m_WildBossListPaGo, m_WildBossListChildGo);
                node.InitNode(m_WildBossChildPosVec + new Vector3(0, -30 * index, 0), nodeGo);
                m_WildBossNodeList.Add(node);
            }
            else 
            {
                node = m_WildBossNodeList[index];
            }
            if (null == node) continue;
            node.UpdateNodeData(list[index], index);
            node.SetNodeActive(true);
            length += node.GetBgHeight();
        }

        //删除多于
        for (; index < m_WildBossNodeList.Count; index++)
        {
            if (null == m_WildBossNodeList[index])
                continue;
            m_WildBossNodeList[index].SetNodeActive(false);
        }

        //处理玩家
        if (null != m_MyWildBossDamageNode)
        {
            length += m_MyWildBossDamageNode.GetBgHeight();
            m_MyWildBossDamageNode.SetPlayerPos(list.Count);
        }

        if (null != m_WildBossBgSp)
        {
            m_WildBossBgSp.height = length + 48;
        }
    }

    void UpdatePlayerDamageByWorldBoss(PBMsgWorldBossRankItem bossData)
    {
        if (null == m_MyWildBossDamageNode) return;
        m_MyWildBossDamageNode.UpdateNodeData(bossData, 0, true);
    }
    #endregion

	#region 野外boss节点
	/// <summary>
	/// One ranking row: a damage label, a name label and a background whose height feeds the list
	/// height calculation.
	/// </summary>
	class WildBossHurtNode
	{
		private GameObject m_NodeGo;
		private UILabel m_DpsLabel;
		private UILabel m_PlayerNameLabel;
		private GameObject m_BgGo;
		private UISprite m_BgSp;
		/// <summary>
		/// Converts 0–255 channel values to the 0–1 range of Unity's Color; for example 224 *
		/// (1/255) is about 0.878.
		/// </summary>
		private float m_ColorRate = 1f/255f;
		public WildBossHurtNode()
		{
			
		}

		public void InitNode(Vector3 position, GameObject nodeGo)
		{
			m_NodeGo = nodeGo;
			if (null == nodeGo)
			{
				return;
			}
			m_NodeGo.transform.localPosition = position;
			m_DpsLabel = ObjectCommon.GetChildUILabel(m_NodeGo, "DPS0");
			m_PlayerNameLabel = ObjectCommon.GetChildUILabel(m_NodeGo, "Name0");
			m_BgSp = ObjectCommon.GetChildUISprite(m_NodeGo, "bg0");
		}

		/// <summary>
		/// playerHurt is treated as a fraction and truncated to a whole percent. For example, 0.256
		/// shows as 25% and 0.004 truncates to 0, which is shown as "&lt;1%". A null entry clears
		/// both labels.
		/// </summary>
		public void UpdateNodeData(WildBossData bossData, int index, bool isPlayer = false)
		{
			if (null == bossData)
			{
				if (null != m_DpsLabel)
				{
					m_DpsLabel.text = string.Empty;
				}
				if (null != m_PlayerNameLabel)
				{
					m_PlayerNameLabel.text = string.Empty;
				}
				return;
			}
			if (null != m_DpsLabel)
			{
				int percent = (int)(bossData.playerHurt * 100);
				string playerPercent = percent.ToString();
				if (percent == 0)
				{
					playerPercent = string.Format("<{0}", 1);
				}
				string text = string.Format("{0}  ({1}%)", bossData.playerDamage, playerPercent);
				m_DpsLabel.text = text;
				if (isPlayer)
				{
					//255,224,67
					m_DpsLabel.color = new Color(1f, 224f * m_ColorRate, 67f * m_ColorRate);
				}
				else
				{
					//238,159,89
					m_DpsLabel.color = new Color(238f * m_ColorRate, 159f * m_ColorRate, 89f * m_ColorRate);
				}
			}
			if (null != m_PlayerNameLabel)
			{
				m_PlayerNameLabel.text = bossData.playerName;
				Color nameColor = Color.white;
				if (isPlayer)
				{
					//255,224,67
					nameColor = new Color(1f, 224f * m_ColorRate, 67f * m_ColorRate);
				}
				else
				{
					// Name colour follows rank: index 0 has one colour, 1–2 a second, 3–4 a third,
					// and lower ranks stay white. The player row always uses its own highlight
					// colour.
					switch (index)
					{
						case 0:
							nameColor = new Color(0f, 246f * m_ColorRate, 1f);
							break;
						case 1:
						case 2:
							nameColor = new Color(115f * m_ColorRate, 1f, 229f * m_ColorRate);
							break;
						case 3:
						case 4:
							nameColor = new Color(166f * m_ColorRate, 226f * m_ColorRate, 228f * m_ColorRate);
							break;
					}
				}
				m_PlayerNameLabel.color = nameColor;
			}
		}

        /// <summary>
        /// The percent in the rank item is already whole; a zero is shown as "&lt;1". Unlike the
        /// wild boss overload, a null item returns without clearing the labels.
        /// </summary>
        public void UpdateNodeData(ZentaRix.PBMsgWorldBossRankItem bossData, int index, bool isPlayer = false)
        {
            if (null == bossData)
            {
                return;
            }
            if (null != m_DpsLabel)
            {
                int percent = bossData.item_percent;
                string playerPercent = percent.ToString();
                if (percent == 0)
                {
                    playerPercent = string.Format("<{0}", 1);
                }
                string text = string.Format("{0}  ({1}%)", bossData.item_damge, playerPercent);
                m_DpsLabel.text = text;
                if (isPlayer)
                {
                    //255,224,67
                    m_DpsLabel.color = new Color(1f, 224f * m_ColorRate, 67f * m_ColorRate);
                }
                else
                {
                    //238,159,89
                    m_DpsLabel.color = new Color(238f * m_ColorRate, 159f * m_ColorRate, 89f * m_ColorRate);
                }
            }
            if (null != m_PlayerNameLabel)
            {
				m_PlayerNameLabel.text = bossData.item_name;
                Color nameColor = Color.white;
                if (isPlayer)
                {
                    //255,224,67
                    nameColor = new Color(1f, 224f * m_ColorRate, 67f * m_ColorRate);
                }
                else
                {
                    switch (index)
                    {
                        case 0:
                            nameColor = new Color(0f, 246f * m_ColorRate, 1f);
                            break;
                        case 1:
                        case 2:
                            nameColor = new Color(115f * m_ColorRate, 1f, 229f * m_ColorRate);
                            break;
                        case 3:
                        case 4:
                            nameColor = new Color(166f * m_ColorRate, 226f * m_ColorRate, 228f * m_ColorRate);
                            break;
                    }
                }
                m_PlayerNameLabel.color = nameColor;
            }
        }

		public void SetPlayerPos(int lengh)
		{
			if (null == m_NodeGo)
			{
				return;
			}
			// Places the player row 34 units per ranked entry below a 10-unit offset: 5 entries
			// give y = -10 - 170 = -180.
			m_NodeGo.transform.localPosition = new Vector3(0, -10 + lengh * -34, 0);
		}

		public void SetNodeActive(bool isShow)
		{
			if (null == m_NodeGo)
			{
				return;
			}
			m_NodeGo.SetActive(isShow);
		}

		/// <summary>
		/// Returns 0 when the row has no bg0 sprite, so such a row adds nothing to the list
		/// background.
		/// </summary>
		public int GetBgHeight()
		{
			if (null != m_BgSp)
			{
				return m_BgSp.height;
			}

			return 0;
		}
	}
	#endregion
	/// <summary>
	/// Values match the side index that tab buttons pass to OnPlayerClickTab and that OnShow
	/// replays.
	/// </summary>
	enum ETabDirection
	{
		e_Left = 0,
		e_Right,
	}

	/// <summary>
	/// SetClickTab has no case for e_Inspire or e_Max, so choosing either only stores the type.
	/// e_Max doubles as the "nothing selected yet" start value.
	/// </summary>
	enum ETabType
	{
		e_Task = 0,
		e_Team,
        e_WildBoss,
        e_Inspire,
        e_Target,
		e_GuildBoss,
        e_WorldBoss,
        e_Max,
    }
}
