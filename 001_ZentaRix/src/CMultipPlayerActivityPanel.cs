/*
 * Drives a two-tab multiplayer window. The activity tab lists multi-player activities and shows
 * the one currently being matched. The team tab lists match teams and the player's own team. Awake
 * binds the buttons, the tabs and three client events. OnShow reads an optional List<uint> holding
 * a type and a dungeon id, presses a tab and refreshes the team panel. While the team tab is open,
 * Update asks TeamManager for the team list every five seconds, and the GERefreshMatchTeamList
 * event redraws that panel. The static Select_DungeonId is shared: OnShow and OnMatchActFlush
 * write it, and ActivityPanel reads it to pick and show the matched activity.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;
using GalsaTix;
using ZentaRix;

/// <summary>
/// 准备队表
/// </summary>
class CMultipPlayerActivityPanel : GameUIPanelBase
{
    /// <summary>
    /// Dark brown level-label colour: RGB bytes 0x37, 0x21 and 0x0A scaled to 0..1 (about 0.216,
    /// 0.129 and 0.039), fully opaque. TeamPanel passes it to SetLevelLabel. ActivityPanel declares
    /// its own private field with the same name and value, which hides this one inside that class.
    /// </summary>
    public static Color m_NormalColor = new Color(0x37 / 255.0f, 0x21 / 255.0f, 0x0A / 255.0f, 1.0f);
    /// <summary>
    /// Dungeon id of the activity being matched; 0 means none. Because it is static, it outlives
    /// the window and keeps its last value between opens unless OnShow or OnMatchActFlush overwrite
    /// it.
    /// </summary>
    public static uint Select_DungeonId = 0;
    /// <summary>
    /// Seconds between the periodic match-team requests made in Update.
    /// </summary>
    private const float m_UpdateTimeGap = 5.0f;//更新时间

    private ActivityPanel m_ActivityPanel;
    private TeamPanel m_TeamPanel;

    private ExUITab m_TabActivity;
    private ExUITab m_TabTeam;
    /// <summary>
    /// True only while the team tab is the open tab. Update does nothing while it is false.
    /// </summary>
    private bool m_IsUpdateTeam = false;
    private float m_UpdateTime = 0.0f;

    private GameObject goActivityRoot;
    private GameObject goTeamRoot;

    /// <summary>
    /// If "Anchor/Window" is missing, Awake returns after binding the close button. The sub-panels
    /// are then never initialised, the tabs are not hooked up and no client events are registered.
    /// </summary>
    void Awake()
    {
        // Both sub-panels are created before any early return, so they stay non-null until
        // OnRemove clears them.
        m_ActivityPanel = new ActivityPanel();
        m_TeamPanel = new TeamPanel();

        // anchor
        UIButton btnCloseMatch = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != btnCloseMatch)
        {
            EventDelegate.Set(btnCloseMatch.onClick, OnClickCloseBtn);
        }

        GameObject goAnchor = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == goAnchor)
            return;

        // activity
        goActivityRoot = ObjectCommon.GetChild(goAnchor, "activity", false);
        m_ActivityPanel.Init(goActivityRoot);

        // team
        goTeamRoot = ObjectCommon.GetChild(goAnchor, "team", false);
        m_TeamPanel.Init(goTeamRoot);

        m_TabActivity = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab0");
        m_TabTeam = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab1");
        if (null != m_TabActivity)
        {
            m_TabActivity.OnClickHandler = OnTabActivityClicked;
        }
        if (null != m_TabTeam)
        {
            m_TabTeam.OnClickHandler = OnTabTeamClicked;
        }

        // Each handler added here is removed again in OnRemove with the same event id and
        // delegate.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMatchTeam, OnMatchTeamFlush);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMatchAct, OnMatchActFlush);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMatchTeamList, OnUpdateMatchTeamList);
    }

    void Update()
    {
        if (!m_IsUpdateTeam)
            return;

        // Time accumulates frame by frame. At 60 fps (deltaTime ≈ 0.0167) it takes about 300
        // frames to reach 5.0. The counter is then set back to 0 rather than reduced by 5, so any
        // overshoot is dropped.
        m_UpdateTime += Time.deltaTime;
        if (m_UpdateTime >= m_UpdateTimeGap)
        {
            m_UpdateTime = 0.0f;
            TeamManager.GetInstance().SendRequireMatchTeam();
        }
    }

    /// <summary>
    /// Sends one request at once, and Update then repeats it. m_UpdateTime is not reset here, so
    /// the first periodic request can come sooner than five seconds after the click.
    /// </summary>
    void OnTabTeamClicked(ExUIWidget sender)
    {
        if (null != goActivityRoot)
            goActivityRoot.SetActive(false);
        if (null != goTeamRoot)
            goTeamRoot.SetActive(true);

        m_IsUpdateTeam = true;
        TeamManager.GetInstance().SendRequireMatchTeam();
    }

    /// <summary>
    /// Stops polling and redraws the activity list and the current match state from
    /// Select_DungeonId.
    /// </summary>
    void OnTabActivityClicked(ExUIWidget sender)
    {
        if (null != goActivityRoot)
            goActivityRoot.SetActive(true);
        if (null != goTeamRoot)
            goTeamRoot.SetActive(false);

        m_IsUpdateTeam = false;

        if (null != m_ActivityPanel)
        {
            m_ActivityPanel.Flush();
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Closes the separate "team_panel" window before this one is filled in.
        GameUIManager.instance.CloseWindow("team_panel");

        // With no usable parameter, the activity tab is the default. A list element 0 gives the
        // tab type and element 1 gives the dungeon id. A one-element list changes only the type
        // and leaves Select_DungeonId at its previous value. A parameter that is not a List<uint>
        // changes nothing.
        MultiPlayerType eType = MultiPlayerType.MPT_MultiMatch;
        List<uint> lstParam = showParam as List<uint>;
        if (null != lstParam && null != m_ActivityPanel)
        {
            if (lstParam.Count > 0)
            {
                eType = (MultiPlayerType)lstParam[0];
            }
            if (lstParam.Count > 1)
            {
                Select_DungeonId = lstParam[1];
            }
        }

        // Only sets the pressed flag on a tab. The roots are switched by the tab click handlers.
        ChangeMutilShowTab(eType);

        // The team panel is refreshed on every show, whichever tab is selected.
        if (null != m_TeamPanel)
        {
            m_TeamPanel.Flush();
        }
    }

    public override void OnClose()
    {
        // Stops polling. m_UpdateTime keeps its partial count for the next time the team tab is
        // opened.
        m_IsUpdateTeam = false;
    }

    public override void OnRemove()
    {
        // Unregisters the three handlers added in Awake before the sub-panels are dropped. After
        // this, the null checks in the handlers guard against the cleared panel fields.
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMatchTeam, OnMatchTeamFlush);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMatchAct, OnMatchActFlush);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMatchTeamList, OnUpdateMatchTeamList);
        
        if(null != m_ActivityPanel)
        {
            m_ActivityPanel.DestoryUI();
        }

        if (null != m_TeamPanel)
        {
            m_TeamPanel.DestoryUI();
        }
        m_ActivityPanel = null;
        m_TeamPanel = null;

        m_TabActivity = null;
        m_TabTeam = null;

        goActivityRoot = null;
        goTeamRoot = null;
    }

    void OnClickCloseBtn()
    {
        // Closes this window by name through the UI manager's rollback path.
        GameUIManager.instance.CloseWindowToRollback("multiplayer_panel");
    }

    private void OnMatchTeamFlush(ClientEvent eve)
    {
        // Does not redraw anything. It only requests the list again; the redraw happens when
        // GERefreshMatchTeamList reaches OnUpdateMatchTeamList.
        TeamManager.GetInstance().SendRequireMatchTeam();
    }

    private void OnUpdateMatchTeamList(ClientEvent eve)
    {
        if(null != m_TeamPanel)
        {
            m_TeamPanel.Flush();
        }
    }

    private void OnMatchActFlush(ClientEvent eve)
    {
        // Parameter 0 is the dungeon id and parameter 1 is whether matching is active. A null
        // event keeps id 0 and false, which clears Select_DungeonId. For example, (1234, true)
        // sets Select_DungeonId to 1234, and (1234, false) sets it to 0.
        uint func_id = 0;
        bool bIsMatch = false;
        if (null != eve)
        {
            eve.GetParameterUInt32(ref func_id, 0);
            eve.GetParameterBool(ref bIsMatch, 1);
        }
        if(bIsMatch)
        {
            Select_DungeonId = func_id;
        }
        else
        {
            Select_DungeonId = 0;
        }
        if (null != m_ActivityPanel)
        {
            // FlushMatchAct returns early if no activity contains func_id, so the shared id can
            // change while the display stays the same.
            m_ActivityPanel.FlushMatchAct(func_id, bIsMatch);
        }
    }

    private void ChangeMutilShowTab(MultiPlayerType type)
    {
        switch (type)
        {
            case MultiPlayerType.MPT_MultiMatch:
                if (m_TabActivity != null) m_TabActivity.pressed = true;
                break;
            case MultiPlayerType.MPT_Team:
                if (m_TabTeam != null) m_TabTeam.pressed = true;
                break;     
            // Unknown types fall back to the activity tab, the same as MPT_MultiMatch.
            default:
                if (m_TabActivity != null) m_TabActivity.pressed = true;
                break;
        }
    }

    /// <summary>
    /// Holds the activity tab's widgets plus the matched activity (m_CurEntrySheet) and its
    /// difficulty index (m_DiffIndex). The call-friend and enter buttons act on those two fields.
    /// </summary>
    private class ActivityPanel
    {
        public uint ActivitySheetID
        {
            get { return m_ActivitySheetId; }
            set { m_ActivitySheetId = value; }
        }

        public int DiffIndex
        {
            get { return m_DiffIndex; }
            set { m_DiffIndex = value; }
        }

        private void OnClickBeginBattleBtn()
        {
            // Passes the stored sheet and difficulty as they are, including a null sheet when no
            // match is set.
            ActivityManager.GetInstance().BeginBattle(m_CurEntrySheet, m_DiffIndex);
        }

        private void OnClickCallFriendBtn()
        {
            // Without a matched activity there is nothing to invite to, so the click is ignored.
            if(null == m_CurEntrySheet)
            {
                return;
            }

            // Turns the activity and the stored difficulty into the dungeon sheet id sent with the
            // invitation.
            uint uDungson = ActivityManager.GetInstance().GetDungeonSheetId(m_CurEntrySheet, m_DiffIndex);

            TeamManager.GetInstance().SendFriend(uDungson, (uint)m_CurEntrySheet.GetCounterType(), m_CurEntrySheet.GetName());
        }

        public void ShowDailyActivity()
        {
            if (null == mListViewActivities)
                return;

            List<string> lstActivityName = ActivityManager.GetInstance().m_MultiSheetNameList;
            int nDiffVal = 0;
            // Looks up which activity owns Select_DungeonId to decide which row to select. If it
            // is not in the multi list (index -1), row 0 is selected instead.
            ActivityEntrySheet activitySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId, out nDiffVal);
            m_Index = ActivityManager.GetInstance().GetMultiActivityIndex(activitySheet);
            if(-1 == m_Index)
            {
                m_Index = 0;
            }

            // Rebuilds the list with one item per activity name, then scrolls to the chosen row
            // and selects it.
            mListViewActivities.Clear();
            mListViewActivities.AddItem<MultiMatchItem>(lstActivityName.Count, false);
            mListViewActivities.MoveTo(m_Index, true);
            mListViewActivities.SetSelectByIndex(m_Index);
        }


        // 隐藏匹配信息
        private void HideMatchInfo(bool isHide)
        {
            // isHide true shows the "no activity" label and hides the details group; false does
            // the reverse.
            if (null != m_NoActivityLabel)
                m_NoActivityLabel.enabled = isHide;
            if (null != m_HaveActivityGo)
                m_HaveActivityGo.SetActive(!isHide);
        }

        public void SetCurMatchAct()
        {
            int nDiffVal = 0;
            // If no activity contains Select_DungeonId, the method returns before touching
            // m_CurEntrySheet, so the previous match state and display stay as they were.
            ActivityEntrySheet activitySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId, out nDiffVal);
            int nDiffIndex = ActivityManager.GetInstance().GetDiffValueContainDungeon(CMultipPlayerActivityPanel.Select_DungeonId);
            if (null == activitySheet)
                return;

            // The matched activity is adopted only if TeamManager reports matching for this
            // dungeon and counter type. Otherwise it is cleared with difficulty -1.
            if (TeamManager.GetInstance().IsMatching(CMultipPlayerActivityPanel.Select_DungeonId, (T3GameClient.ECounterType)activitySheet.GetCounterType()))
            {
                m_CurEntrySheet = activitySheet;
                m_DiffIndex = nDiffIndex;
            }
            else
            {
                m_CurEntrySheet = null;
                m_DiffIndex = -1;
            }

            // Passes the looked-up difficulty even when the match was cleared; ShowMatchInfo then
            // only hides the details.
            ShowMatchInfo(nDiffIndex);
        }

        // 显示匹配信息
        public void ShowMatchInfo(int diffVal = -1)
        {
            // No matched activity: show the "no activity" label and skip all detail fields.
            if (null == m_CurEntrySheet)
            {
                HideMatchInfo(true);
                return;
            }
            else
            {
                HideMatchInfo(false);
            }

            if (null != m_ActivityBase)
            {
                SetActivityIcon(m_ActivityBase, m_CurEntrySheet);
            }

            if (null != m_MatchingNameLabel)
            {
                m_MatchingNameLabel.text = string.Format("[b]{0}[/b]", m_CurEntrySheet.GetName());
            }

            // -1 means no difficulty was given, so the nearest difficulty from ActivityManager is
            // used for the level.
            int nDiffIndex = diffVal;
            if (-1 == diffVal)
            {
                nDiffIndex = ActivityManager.GetInstance().GetNearDif(m_CurEntrySheet);
            }

            if (null != m_LevelLabel && null != m_CurEntrySheet.sheetID)
            {
                int nLevel = ActivityManager.GetInstance().GetDungeonSheetLevel(m_CurEntrySheet, nDiffIndex);
                ActivityManager.GetInstance().SetLevelLabel(m_LevelLabel, nLevel, m_NormalColor);
            }

            if (null != m_MatchingTimeLabel)
            {
                // The time label always uses difficulty -1, not nDiffIndex, to pick the dungeon
                // sheet.
                uint uDunId = ActivityManager.GetInstance().GetDungeonSheetId(m_CurEntrySheet, -1);
                m_MatchingTimeLabel.text = TimeManager.GetInstance().GetDoTimeStr(uDunId, m_CurEntrySheet.GetCounterType());
            }

            ItemSheet itSheet = null;
            int nCount = 0;
            int nAtomId = 0;
            // The cost item uses the stored m_DiffIndex, not the diffVal argument. If no cost item
            // comes back, the whole cost group is hidden.
            ActivityManager.GetInstance().GetActivityCostItem(m_CurEntrySheet, m_DiffIndex, ref itSheet, ref nCount, ref nAtomId);
            if (null != mItGo)
            {
                if(null == itSheet)
                {
                    mItGo.SetActive(false);
                }
                else
                {
                    mItGo.SetActive(true);
                    if (null != m_CostLabel)
                        m_CostLabel.text = StringManagerParser.instance().GetStaticStringVal("EveryCost");
                    if (null != m_CostItem)
                        m_CostItem.SetSheet(itSheet, nAtomId, nCount, true);
                } 
            }
        }
        void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
        {
            // Reads the atlas and sprite names from the activity's tip icon and shows them with
            // the item default icon type.
            if (null == icon || null == entrySheet)
            {
                return;
            }

            string strAtlas = string.Empty;
            string strSprite = string.Empty;
            entrySheet.GetTipIcon(ref strAtlas, ref strSprite);
            icon.SetIcon(strAtlas, strSprite, DefaultIconType.DIT_Item);
        }

        // 绑定UI组件
        public void Init(GameObject goPanelRoot)
        {
            // If the "p0" details group is missing, Init returns before binding the icon, the
            // labels, the cost item and both buttons.
            m_goRoot = goPanelRoot;
            GameObject goListView = ObjectCommon.GetChild(m_goRoot, "list/ListView", false);
            if(null != goListView)
            {
                mListViewActivities = goListView.GetComponent<UIListView>();
            }

            m_NoActivityLabel = ObjectCommon.GetChildUILabel(m_goRoot, "l4");
            m_HaveActivityGo = ObjectCommon.GetChild(m_goRoot, "p0", false);
            if (null == m_HaveActivityGo)
                return;

            // Details start hidden until ShowMatchInfo finds a matched activity.
            m_HaveActivityGo.gameObject.SetActive(false);
            // The icon sprite is looked up under the panel root, not under "p0".
            UISprite icon = ObjectCommon.GetChildUISprite(m_goRoot, "icon");
            m_ActivityBase.SetSprite(icon);
            m_MatchingNameLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "l1");
            m_MatchingTimeLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "l3");
            mItGo = ObjectCommon.GetChild(m_HaveActivityGo, "costitem", false);
            if (null != mItGo)
            {
                GameObject goScript = ObjectCommon.GetChild(mItGo, "it", false);
                if (null != goScript)
                {
                    // Adds a new UIGameItemEx2 component on every Init call.
                    m_CostItem = goScript.AddComponent<UIGameItemEx2>();
                    m_CostLabel = ObjectCommon.GetChildUILabel(goScript, "l_num");
                    if (null != m_CostLabel)
                    {
                        m_CostLabel.text = string.Empty;
                    }
                    m_CostDesLabel = ObjectCommon.GetChildUILabel(mItGo, "l4");
                }
                
            }
            UIButton btnCall = ObjectCommon.GetChildUIButton(m_HaveActivityGo, "btn0");
            if (null != btnCall)
            {
                EventDelegate.Set(btnCall.onClick, OnClickCallFriendBtn);
            }
            UIButton btnEnter = ObjectCommon.GetChildUIButton(m_HaveActivityGo, "btn1");
            if (null != btnEnter)
            {
                EventDelegate.Set(btnEnter.onClick, OnClickBeginBattleBtn);
            }
            m_LevelLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "lv");
            if (null != m_LevelLabel)
            {
                m_LevelLabel.text = string.Empty;
            }
        }

        /// <summary>
        /// Unlike SetCurMatchAct, trusts isMatch from the event instead of asking TeamManager. It
        /// also keeps the difficulty index when the match is cleared, rather than setting -1.
        /// </summary>
        public void FlushMatchAct(uint func_id, bool isMatch)
        {
            int nDiffVal = 0;
            ActivityEntrySheet activitySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(func_id, out nDiffVal);
            int nDiffIndex = ActivityManager.GetInstance().GetDiffValueContainDungeon(func_id);
            if (null == activitySheet)
                return;

            if (isMatch)
            {
                m_CurEntrySheet = activitySheet;
                m_DiffIndex = nDiffIndex;
            }
            else
            {
                m_CurEntrySheet = null;
                m_DiffIndex = nDiffIndex;
            }

            ShowMatchInfo(nDiffIndex);

            if (null == mListViewActivities)
                return;

            List<string> lstActivityName = ActivityManager.GetInstance().m_MultiSheetNameList;
            if (null == lstActivityName)
                return;

            // Finds the row whose activity sheet is the same object as activitySheet, skipping
            // blank names and unknown sheets. For names ["A", "", "B"] with B matching, nIndex is
            // 2. With no match, row 0 is used.
            int nIndex = 0;
            int nCount = lstActivityName.Count;
            ActivityEntrySheet activity = null;
            for (int i = 0; i < nCount; ++i)
            {
                if (string.IsNullOrEmpty(lstActivityName[i]))
                    continue;

                activity = SheetManager.GetInstance().GetActivityEntrySheet(lstActivityName[i]);
                if (null == activity)
                    continue;
                if (activitySheet == activity)
                {
                    nIndex = i;
                    break;
                }
            }

            mListViewActivities.ChangeItem(nIndex);
        }

        /// <summary>
        /// The list is rebuilt first, then the match state and details are set from the shared
        /// dungeon id.
        /// </summary>
        public void Flush()
        {
            ShowDailyActivity();
            SetCurMatchAct();
        }

        /// <summary>
        /// The icon and cost-item helpers have their contents cleared before the references are
        /// dropped.
        /// </summary>
        public void DestoryUI()
        {
            mListViewActivities = null;
            
            m_NoActivityLabel = null;
            if(null != m_ActivityBase)
                m_ActivityBase.Clear();
            m_ActivityBase = null;
            m_MatchingNameLabel = null;
            m_MatchingTimeLabel = null;
            
            m_CostLabel = null;
            m_LevelLabel = null;
            // 花费物品
            mItGo = null;
            m_HaveActivityGo = null;
            if (null != m_CostItem)
            {
                m_CostItem.Clear();
                m_CostItem = null;
            }

            m_CostDesLabel = null;
        }

        private GameObject m_goRoot = null;
        private UIListView mListViewActivities;
        
        private UILabel m_NoActivityLabel;

        private UIIconBaseEx m_ActivityBase = new UIIconBaseEx();
        private UILabel m_MatchingNameLabel;
        private UILabel m_MatchingTimeLabel;

        // 消耗物品
        private UIGameItemEx2 m_CostItem;
        private UILabel m_CostLabel;
        private UILabel m_LevelLabel;
        private GameObject mItGo;
            
        private GameObject m_HaveActivityGo;
        private UILabel m_CostDesLabel;
        /// <summary>
        /// Same value as the outer static colour, and it hides that field within this class.
        /// </summary>
        private Color m_NormalColor = new Color(0x37 / 255.0f, 0x21 / 255.0f, 0x0A / 255.0f, 1.0f);
        private uint m_ActivitySheetId = 0;
        /// <summary>
        /// Set to -1 by SetCurMatchAct when no match is active.
        /// </summary>
        private int m_DiffIndex = 0;
        private ActivityEntrySheet m_CurEntrySheet;
        /// <summary>
        /// Row selected by ShowDailyActivity; 0 when the matched activity is not in the list.
        /// </summary>
        private int m_Index = 0;
    }

    /// <summary>
    /// Holds the team tab. It shows the match-team list and the player's own team, whose activity
    /// becomes m_CurEntrySheet for the buttons.
    /// </summary>
    private class TeamPanel
    {
        public void Init(GameObject goTeamRoot)
        {
            // Unlike ActivityPanel.Init, a missing "p0" only skips the widgets inside it; the list
            // and the "l4" label are still bound.
            m_goRoot = goTeamRoot;
            GameObject goListView = ObjectCommon.GetChild(m_goRoot, "list/ListView", false);
            if (null != goListView)
            {
                m_TeamList = goListView.GetComponent<UIListView>();
            }

            m_LabIsMatching = ObjectCommon.GetChildUILabel(m_goRoot, "l4");
            m_HaveActivityGo = ObjectCommon.GetChild(m_goRoot, "p0", false);
            if(null != m_HaveActivityGo)
            {
                m_LevelLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "lv");

                m_BtnCallFriend = ObjectCommon.GetChildUIButton(m_HaveActivityGo, "btn0");
                if(null != m_BtnCallFriend)
                {
                    EventDelegate.Set(m_BtnCallFriend.onClick, OnClickCallFriendBtn);
                }
                m_BtnEnter = ObjectCommon.GetChildUIButton(m_HaveActivityGo, "btn1");
                if(null != m_BtnEnter)
                {
                    EventDelegate.Set(m_BtnEnter.onClick, OnClickBeginBattleBtn);
                }

                m_MatchingNameLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "l1");
                m_MatchingTimeLabel = ObjectCommon.GetChildUILabel(m_HaveActivityGo, "l3");
                mItGo = ObjectCommon.GetChild(m_HaveActivityGo, "costitem", false);
                if (null != mItGo)
                {
                    GameObject goScript = ObjectCommon.GetChild(mItGo, "it", false);
                    if (null != goScript)
                    {
                        m_CostItem = goScript.AddComponent<UIGameItemEx2>();
                        m_CostLabel = ObjectCommon.GetChildUILabel(goScript, "l_num");
                        if (null != m_CostLabel)
                        {
                            m_CostLabel.text = string.Empty;
                        }
                    }
                    m_CostDesLabel = ObjectCommon.GetChildUILabel(mItGo, "l4");
                }
            }
        }

        private void OnClickCallFriendBtn()
        {
            if (null == m_CurEntrySheet)
            {
                return;
            }

            // Uses difficulty -1 because this panel stores no difficulty index.
            uint uDungson = ActivityManager.GetInstance().GetDungeonSheetId(m_CurEntrySheet, -1);

            TeamManager.GetInstance().SendFriend(uDungson, (uint)m_CurEntrySheet.GetCounterType(), m_CurEntrySheet.GetName());
        }

        private void OnClickBeginBattleBtn()
        {
            // Starts battle on the team's activity with difficulty -1; a null sheet is passed as
            // it is.
            ActivityManager.GetInstance().BeginBattle(m_CurEntrySheet, -1);
        }

        private void FlushTeamList()
        {
            if (null == m_TeamList)
                return;

            // A null team list counts as zero items, so the view is simply emptied.
            m_TeamList.Clear();
            List<PBActivityTeam> lstTeam = TeamManager.GetInstance().GetMatchTeamList();
            int nCount = null == lstTeam ? 0 : lstTeam.Count;
            m_TeamList.AddItem<TeamItem>(nCount, false);
        }

        private void FlushMyTeam()
        {
            // The team's sheet_id is treated as a dungeon id and mapped back to the activity that
            // contains it. uSheetId is that activity's own sheet id, or 0 when no activity is
            // found.
            PBActivityTeam myTeam = TeamManager.GetInstance().GetMyMatchTeam();
            uint uSheetId = 0;
            uint uDunSheetId = 0 ;
            if (null != myTeam)
            {
                uDunSheetId = myTeam.sheet_id;
                int nDiff = 0;
                m_CurEntrySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(uDunSheetId, out nDiff);
                uSheetId = (uint)(null == m_CurEntrySheet ? 0 : m_CurEntrySheet.sheetID.ID);
            }
            else
            {
                // Without a team, both ids stay 0 and ShowTeamInfo hides the details.
                m_CurEntrySheet = null;
            }
            ShowTeamInfo(uDunSheetId, uSheetId);
        }

        private void ShowTeamInfo(uint uDunSheetId, uint uSheetId)
        {
            // The "is matching" label and the details group are toggled only when "p0" exists.
            if (null == m_CurEntrySheet)
            {
                if(null != m_HaveActivityGo)
                {
                    m_HaveActivityGo.SetActive(false);
                    if (null != m_LabIsMatching)
                        m_LabIsMatching.enabled = true;
                }
            }
            else
            {
                if (null != m_HaveActivityGo)
                {
                    m_HaveActivityGo.SetActive(true);
                    if (null != m_LabIsMatching)
                        m_LabIsMatching.enabled = false;
                }

                ItemSheet itSheet = null;
                int nCount = 0;
                int nIndex = 0;
                // Cost is looked up with difficulty 0 and labelled with the "CaptainCost" string,
                // where the activity tab uses "EveryCost".
                ActivityManager.GetInstance().GetActivityCostItem(m_CurEntrySheet, 0, ref itSheet, ref nCount, ref nIndex);

                if (null != mItGo)
                {
                    if (null == itSheet)
                    {
                        mItGo.SetActive(false);
                    }
                    else
                    {
                        mItGo.SetActive(true);
                        if (null != m_CostLabel)
                            m_CostLabel.text = StringManagerParser.instance().GetStaticStringVal("CaptainCost");
                        if (null != m_CostItem)
                            m_CostItem.SetSheet(itSheet, nIndex, nCount, true);
                    }
                }

                if (null != m_LevelLabel)
                {
                    // The level comes from the activity's open level by activity sheet id,
                    // coloured with the outer static colour.
                    int nLevel = ActivityManager.GetInstance().GetActiveOpenLevel(uSheetId);
                    ActivityManager.GetInstance().SetLevelLabel(m_LevelLabel, nLevel, CMultipPlayerActivityPanel.m_NormalColor);
                }

                if (null != m_MatchingTimeLabel)
                {
                    m_MatchingTimeLabel.text = TimeManager.GetInstance().GetDoTimeStr(uDunSheetId, m_CurEntrySheet.GetCounterType());
                }

                if (null != m_MatchingNameLabel)
                {
                    m_MatchingNameLabel.text = m_CurEntrySheet.GetName();
                }
            }
        }

        /// <summary>
        /// The list is redrawn first, then the own-team details.
        /// </summary>
        public void Flush()
        {
            FlushTeamList();
            FlushMyTeam();
        }

        public void DestoryUI()
        {
            // Drops the current activity and all widget references; the cost item's contents are
            // cleared before its reference is dropped.
            m_CurEntrySheet = null;
            m_goRoot = null;
            m_TeamList = null;
            if (null != m_CostItem)
            {
                m_CostItem.Clear();
                m_CostItem = null;
            }

            m_MatchingNameLabel = null;
            m_MatchingTimeLabel = null;

            m_LabIsMatching = null;
            m_CostLabel = null;
            m_LevelLabel = null;
            // 花费物品
            mItGo = null;
            m_HaveActivityGo = null;

            m_CostDesLabel = null;

            m_BtnCallFriend = null;
            m_BtnEnter = null;
        }

        private ActivityEntrySheet m_CurEntrySheet;
        private GameObject m_goRoot = null;
        private UIListView m_TeamList;

        private UIGameItemEx2 m_CostItem;
        private UILabel m_MatchingNameLabel;
        private UILabel m_MatchingTimeLabel;

        private UILabel m_LabIsMatching;
        private UILabel m_CostLabel;
        private UILabel m_LevelLabel;
        private GameObject mItGo;
            
        private GameObject m_HaveActivityGo;
        private UILabel m_CostDesLabel;

        private UIButton m_BtnCallFriend;
        private UIButton m_BtnEnter;
    }
}
