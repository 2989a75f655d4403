/*
 * Drives the team window: one panel with tabs for the current team's members, pending applicants,
 * nearby players, a team activity target and joining, with only the container for the selected
 * view active at a time. Awake finds child widgets by path and wires their handlers.
 * OnReflectionInit and OnShow register six client-event handlers, and OnShow also picks the
 * starting tab and refreshes the applicant badge. Tab handlers record the view in mCurrentTabEnum,
 * which the event handlers check so that only the visible list is rebuilt when team data changes.
 * List rows are created by count, with their data passed through shared singleton lists, and
 * OnClose and OnRemove unregister the events and release the widgets.
 */
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

public class CUITeamPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of member slots looked up in Awake as children t0 to t3; a missing child is skipped,
    /// so mTeamMemberNodeList can hold fewer than four nodes.
    /// </summary>
    private const int mTeamMemberMax = 4;
    public UIButton mBtnQuit;
    public GameObject mTeamBtnGo;
    public GameObject mTeamListGo;
    public GameObject mApplyerGo;
    public GameObject mNearbyGo;
    public TeamActivePanel mTeamActivePanel;
    public GameObject mJoinGo;
    public ExUITab mTabMember;
    public ExUITab mTabApplyer;
    public ExUITab mTabNearby;
    public ExUITab mTabActive;
    public ExUITab mTabJoin;
    /// <summary>
    /// Applicant badge object, shown or hidden by FlushApplyerCount from the applicant count and
    /// never touched by SetView.
    /// </summary>
    public GameObject mObjApplyerBack;
    public UIButton mBtnModify;
    public UIButton mBtnDisMiss;
    public UIButton mBtnLeave;
    public UIButton mBtnTeamLeaderFollow;
    public UIButton mBtnCancelTeamLeaderFollow;
    public UIButton mBtnTeamMemberFollow;
    public UIButton mBtnCancelTeamMemberFollow;
    /// <summary>
    /// Written both by RefreshTargetActiveLabel and by ActivityRedPointNotice, so whichever of them
    /// runs last decides the text.
    /// </summary>
    private UILabel mTargetActiveLabel;
    public UIListView mApplyerListView;
    public UIListView mNearbyMemberListView;
    public UIButton mCreateTeamBtn;
    public UIButton mRefreshNearbyBtn;
    private ExUICheckbox mAutoTeamAI;
    /// <summary>
    /// Guard shared by RegisterEvent and UnRegisterEvent so the six handlers are added or removed
    /// once; it is true only between a registration and the next unregistration.
    /// </summary>
    private bool mIsRegistered = false;
    /// <summary>
    /// Member slot nodes in child order; OnTabMemeberClicked fills them by position and
    /// UITeamMemberNodeClick uses them for selection.
    /// </summary>
    private List<UITeamMemberNode> mTeamMemberNodeList = new List<UITeamMemberNode>();
    private List<UITeamApplyerNode> mLisApplyers;
    /// <summary>
    /// The tab last chosen by OnShow or a tab handler; the client-event handlers compare against it
    /// so they rebuild only the list that is showing.
    /// </summary>
    private TTeamPanelView mCurrentTabEnum;
    private UILabel mNearByTip1Label;
    private UILabel mApplyerTip1Label;

    /// <summary>
    /// View ids. OnShow casts the first show parameter straight to this enum, so the numbers form
    /// part of that interface. None means no selection and is what GetView returns when neither
    /// known tab is pressed.
    /// </summary>
    public enum TTeamPanelView
    {
        enMemberList = 0,
        enApplyerList = 1,
        enNearbyPlayerList = 2,
        enActiveList = 3,
        enJoinList = 4,
        None = 5,
    }

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // Only the activity and join tabs are looked up here; the member, applicant and nearby
        // tabs come from the public fields, and ChangeTab handles any of them being null.
        mTabActive = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab3");
        if (mTabActive != null)
        {
            mTabActive.OnClickHandler = OnTabActiveClicked;
        }
        mTabJoin = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab4");
        if (mTabJoin != null)
        {
            mTabJoin.OnClickHandler = OnTabJoinClicked;
        }
        // The follow checkbox starts from the controller's current state and is synced again in
        // OnShow; clicking it sends the new checked state as a request.
        mAutoTeamAI = ObjectCommon.GetChildCheckBox(gameObject, "Anchor/Window/lv0/gensui_auto/danxuankuang");
        if (mAutoTeamAI != null)
        {
            mAutoTeamAI.isChecked = TeamAIController.GetInstance().IsAutoTeamAI();
            mAutoTeamAI.onClickEvent = OnTeamAICheckBoxClicked;
        }
        for (int i = 0; i < mTeamMemberMax; ++i)
        {
            // Slot paths are t0, t1, t2 and t3; each slot found gets a UITeamMemberNode whose
            // click is routed to UITeamMemberNodeClick.
            GameObject nodeGO = ObjectCommon.GetChild(gameObject, "Anchor/Window/list/t" + i, false);
            if (nodeGO != null)
            {
                UITeamMemberNode node = nodeGO.AddComponent<UITeamMemberNode>();
                node.SetCallback(UITeamMemberNodeClick);
                mTeamMemberNodeList.Add(node);
            }
        }
        mTargetActiveLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/list/l2");
        mNearByTip1Label = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/nearby/tip1");
        mApplyerTip1Label = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/examin/tip1");
        // Tip texts come from the static string table and start hidden; the applicant and nearby
        // tabs show them only when their list is empty.
        if (mNearByTip1Label != null)
        {
            mNearByTip1Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NearByTip1Label");
            mNearByTip1Label.gameObject.SetActive(false);
        }

        if (mApplyerTip1Label != null)
        {
            mApplyerTip1Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ApplyerTip1Label");
            mApplyerTip1Label.gameObject.SetActive(false);
        }

        mBtnModify = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/lv0/b_modify");
        if (mBtnModify != null)
        {
            EventDelegate.Set(mBtnModify.onClick, OpenSelectActive);
        }

        // AddChildComponent attaches the activity panel to the team child; it and the join
        // container start hidden until SetView selects them.
        mTeamActivePanel = ObjectCommon.AddChildComponent<TeamActivePanel>(gameObject, "Anchor/Window/team");
        if (mTeamActivePanel != null)
        {
            mTeamActivePanel.gameObject.SetActive(false);
        }
        mJoinGo = ObjectCommon.GetChild(gameObject, "Anchor/Window/join", false);
        if (mJoinGo != null)
        {
            mJoinGo.SetActive(false);
        }
    }

    /// <summary>
    /// Looks up the team's chosen activity by its func_type and func_id, both cast to uint, and
    /// shows its name; with no team activity or no matching data the label is cleared.
    /// </summary>
    public void RefreshTargetActiveLabel()
    {
        if (TeamManager.GetInstance().mTeamActive != null)
        {
            TeamActiveData data = ActivityManager.GetInstance().GetSingleActiveData((uint)TeamManager.GetInstance().mTeamActive.func_type, (uint)TeamManager.GetInstance().mTeamActive.func_id);
            if (data != null)
            {
                SetTargetActiveLabel(data.mActivityName);
            }
            else
            {
                SetTargetActiveLabel(string.Empty);
            }
        }
        else
        {
            SetTargetActiveLabel(string.Empty);
        }
    }

    private void SetTargetActiveLabel(string content)
    {
        if (mTargetActiveLabel != null)
        {
            mTargetActiveLabel.text = content;
        }
    }


    // Use this for initialization
    public override void OnReflectionInit()
    {
        // mIsRegistered is cleared first, so RegisterEvent adds the handlers even if the flag was
        // left set.
        base.OnStart();
        mIsRegistered = false;
        RegisterEvent();
    }

    /// <summary>
    /// Clears every member node, removes the event handlers and removes the avatar objects held by
    /// both avatar managers. The widget references are kept, and OnShow registers the handlers
    /// again.
    /// </summary>
    public override void OnClose()
    {
        if (mTeamMemberNodeList != null)
        {
            for (int i = 0; i < mTeamMemberNodeList.Count; ++i)
            {
                if (mTeamMemberNodeList[i] != null)
                {
                    mTeamMemberNodeList[i].Clear();
                }
            }
        }
        UnRegisterEvent();
        AvatarManager.GetInstance().RemoveGameObject();
        CAvatarManager.GetInstance().RemoveAllMultiGameObject();
    }

    /// <summary>
    /// Final teardown: clears both list views, detaches the click handlers of the buttons and of
    /// the member and applicant tabs, nulls the references, then frees each applicant node. If
    /// OnClose already ran, the mIsRegistered guard makes the closing UnRegisterEvent a no-op.
    /// </summary>
    public override void OnRemove()
    {
        if (mApplyerListView != null)
        {
            mApplyerListView.Clear();
            mApplyerListView = null;
        }

        if(mNearbyMemberListView != null)
        {
            mNearbyMemberListView.Clear();
            mNearbyMemberListView = null;
        }

        if (mCreateTeamBtn != null)
        {
            mCreateTeamBtn.onClick = null;
            mCreateTeamBtn = null;
        }

        if (mRefreshNearbyBtn != null)
        {
            mRefreshNearbyBtn.onClick = null;
            mRefreshNearbyBtn = null;
        }

        mAutoTeamAI = null;

        if (mTeamMemberNodeList != null)
        {
            mTeamMemberNodeList.Clear();
            mTeamMemberNodeList = null;
        }

        if (mBtnDisMiss != null)
        {
            mBtnDisMiss.onClick = null;
            mBtnDisMiss = null;
        }
        if (mBtnLeave != null)
        {
            mBtnLeave.onClick = null;
            mBtnLeave = null;
        }
        if (mBtnTeamLeaderFollow != null)
        {
            mBtnTeamLeaderFollow.onClick = null;
            mBtnTeamLeaderFollow = null;
        }
        if (mBtnCancelTeamLeaderFollow != null)
        {
            mBtnCancelTeamLeaderFollow.onClick = null;
            mBtnCancelTeamLeaderFollow = null;
        }
        if (mBtnTeamMemberFollow != null)
        {
            mBtnTeamMemberFollow.onClick = null;
            mBtnTeamMemberFollow = null;
        }
        if (mBtnCancelTeamMemberFollow != null)
        {
            mBtnCancelTeamMemberFollow.onClick = null;
            mBtnCancelTeamMemberFollow = null;
        }

        if (mTabApplyer != null)
        {
            mTabApplyer.OnClickHandler = null;
            mTabApplyer = null;
        }
        if (mTabMember != null)
        {
            mTabMember.OnClickHandler = null;
            mTabMember = null;
        }

        if (mBtnQuit != null)
        {
            mBtnQuit.onClick = null;
            mBtnQuit = null;
        }
        mObjApplyerBack = null;

        mAutoTeamAI = null;

        if (mLisApplyers != null)
        {
            for (int i = 0; i < mLisApplyers.Count; i++)
            {
                if (mLisApplyers[i] != null)
                {
                    mLisApplyers[i].Free();
                    mLisApplyers[i] = null;
                }
            }
        }
        UnRegisterEvent();
    }

    /// <summary>
    /// Chooses the start tab. When the first string of the show parameter parses as an int it
    /// selects that view, so "2" opens the nearby list. With no parameter, pending applicants open
    /// the applicant list, and otherwise the member list opens. A string that fails to parse keeps
    /// the member list.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        ActivityRedPointNotice(null);
        mCurrentTabEnum = TTeamPanelView.enMemberList;
        List<string> showData = showParam as List<string>;
        if (showData != null && showData.Count > 0)
        {
            int tabIndex = 0;
            bool isSuccess = int.TryParse(showData[0], out tabIndex);
            if (isSuccess)
            {
                mCurrentTabEnum = (TTeamPanelView)tabIndex;
            }
        }
        else if (TeamManager.GetInstance().GetApplyersCount() > 0)
        {
            mCurrentTabEnum = TTeamPanelView.enApplyerList;
        }
        // "5" parses to None, which has no container, so it falls back to the member list; other
        // numbers outside the enum reach ChangeTab's default branch, the member tab.
        if (mCurrentTabEnum == TTeamPanelView.None)
        {
            mCurrentTabEnum = TTeamPanelView.enMemberList;
        }

        if (mAutoTeamAI != null)
        {
            mAutoTeamAI.isChecked = TeamAIController.GetInstance().IsAutoTeamAI();
        }
        // Events are registered and the applicant badge is refreshed before the chosen tab is
        // opened.
        RegisterEvent();
        FlushApplyerCount();
        ChangeTab(mCurrentTabEnum);
    }

    /// <summary>
    /// When the tab widget exists only its pressed flag is set; when it is null, that tab's click
    /// handler is called directly with a null sender, which sets mCurrentTabEnum and builds the
    /// view. Every value outside the first four cases, including enMemberList and None, goes to the
    /// member tab.
    /// </summary>
    private void ChangeTab(TTeamPanelView type)
    {
        switch (type)
        {
            case TTeamPanelView.enApplyerList:
                if (mTabApplyer != null)
                {
                    mTabApplyer.pressed = true;
                }
                else
                {
                    OnTabApplyersClicked(null);
                }
                break;
            case TTeamPanelView.enNearbyPlayerList:
                if (mTabNearby != null)
                {
                    mTabNearby.pressed = true;
                }
                else
                {
                    OnTabNearbyClicked(null);
                }
                break;
            case TTeamPanelView.enActiveList:
                if (mTabActive != null)
                {
                    mTabActive.pressed = true;
                }
                else
                {
                    OnTabActiveClicked(null);
                }
                break;
            case TTeamPanelView.enJoinList:
                if (mTabJoin != null)
                {
                    mTabJoin.pressed = true;
                }
                else
                {
                    OnTabJoinClicked(null);
                }
                break;
            default:
                if (mTabMember != null)
                {
                    mTabMember.pressed = true;
                }
                else
                {
                    OnTabMemeberClicked(null);
                }
                break;
        }
    }

    private void Quit()
    {
        GameUIManager.instance.CloseWindowToRollback("team_panel");
    }

    //队员列表更改
    private void OnMemberChanged(ClientEvent eve)
    {
        // The member slots are rebuilt only while the member tab is current; otherwise they are
        // rebuilt the next time that tab is opened.
        if (mCurrentTabEnum == TTeamPanelView.enMemberList)
        {
            OnTabMemeberClicked(null);
        }
    }

    //申请人列表更改
    private void OnApplyerChanged(ClientEvent eve)
    {
        // The applicant list is rebuilt only on its own tab, but the badge is refreshed on every
        // change so it follows the count from any tab.
        if (mCurrentTabEnum == TTeamPanelView.enApplyerList)
        {
            OnTabApplyersClicked(null);
        }
        FlushApplyerCount();
    }

    private void OnNearbyPlayerChanged(ClientEvent eve)
    {
        // The nearby list is redrawn only while the nearby tab is current.
        if (mCurrentTabEnum == TTeamPanelView.enNearbyPlayerList)
        {
            FlushNeaarByData();
        }
    }

    private void OnTeamTargetActiveChange(ClientEvent eve)
    {
    }

    /// <summary>
    /// Fills a string through GetRedCount's ref argument and writes it to the target activity
    /// label; OnShow calls it with a null event before choosing a tab.
    /// </summary>
    private void ActivityRedPointNotice(ClientEvent eve)
    {
        string actitiyData = string.Empty;
        ActivityManager.GetInstance().GetRedCount(ref actitiyData);
        SetTargetActiveLabel(actitiyData);
    }
    //队伍列表更改  
    private void OnTeamFlagChanged(ClientEvent eve)
    {
        // Not being in a team closes the panel and returns before any rebuild; otherwise the
        // member slots are refreshed when visible and the team buttons always are.
        if (!TeamManager.GetInstance().IsInTeam())
        {
            GameUIManager.instance.CloseWindowToRollback("team_panel");
            return;
        }
        if (mCurrentTabEnum == TTeamPanelView.enMemberList)
        {
            OnTabMemeberClicked(null);
        }
        SetButtonState();
    }

    private void OnDungeonRunChanged(ClientEvent eve)
    {
        SetButtonState();
    }

    //解散按钮点击处理
    private void OnDisMissClicked()
    {
        TeamManager.GetInstance().DisMissTeam();
    }

    //退出按钮点击处理
    private void OnLeaveClicked()
    {
        // Team AI is broken before the leave request is sent.
        TeamAIController.GetInstance().BreakTeamAI(true);
        TeamManager.GetInstance().LeaveTeam();
    }

    /// <summary>
    /// Starts team AI with a callback that stops it again when entering fails, then closes the
    /// panel after calling BeginTeamAI; the result is handled only inside the callback.
    /// </summary>
    private void OnTeamFollowClicked()
    {
        CTeamAIBase.TeamAIOnEnterCallBack onEnterTeamAuto = delegate (bool result)
        {
            if (!result)
            {
                TeamAIController.GetInstance().StopTeamAI();
            }
        };
        TeamAIController.GetInstance().BeginTeamAI(onEnterTeamAuto);
        GameUIManager.instance.CloseWindowToRollback("team_panel");
    }

    private void OnCancelTeamFollowClicked()
    {
        // Breaks team AI with false, where OnLeaveClicked passes true, then closes the panel.
        TeamAIController.GetInstance().BreakTeamAI(false);
        GameUIManager.instance.CloseWindowToRollback("team_panel");
    }

    private void OnCreateTeamClicked()
    {
        TeamManager.GetInstance().OnTeamBtnClicked();
    }

    private void RefreshNearbyDataClicked()
    {
        // Reuses the nearby tab handler, which sends a new request and redraws from the data held
        // now.
        OnTabNearbyClicked(null);
    }

    private void RegisterEvent()
    {
        // Repeated calls while registered return here, so each of the six handlers is added once
        // per registration; UnRegisterEvent removes the same six event and method pairs.
        if (mIsRegistered)
        {
            return;
        }

        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEUITeamMemberChanged, OnMemberChanged);
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEUITeamApplyerChanged, OnApplyerChanged);
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEUITeamIdentityChanged, OnTeamFlagChanged);
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEUIDungeonRunChanged, OnDungeonRunChanged);
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GENearbyPalyerChanged, OnNearbyPlayerChanged);
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEActivityRedPointNotice, ActivityRedPointNotice);
        mIsRegistered = true;
    }

    private void UnRegisterEvent()
    {
        // With nothing registered it returns at once, so OnClose followed by OnRemove removes the
        // handlers only once.
        if (!mIsRegistered)
        {
            return;
        }
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUITeamMemberChanged, OnMemberChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUITeamApplyerChanged, OnApplyerChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUITeamIdentityChanged, OnTeamFlagChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIDungeonRunChanged, OnDungeonRunChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GENearbyPalyerChanged, OnNearbyPlayerChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEActivityRedPointNotice, ActivityRedPointNotice);
        mIsRegistered = false;
    }

    //获取显示类型
    private TTeamPanelView GetView()
    {
        // Reads the view back from the tab widgets, checking the applicant tab before the member
        // tab; any other state, or null tabs, yields None.
        if(mTabApplyer != null && mTabApplyer.pressed)
        {
            return TTeamPanelView.enApplyerList;
        }

        if(mTabMember != null && mTabMember.pressed)
        {
            return TTeamPanelView.enMemberList;
        }

        return TTeamPanelView.None;
    }

    //设置显示类型
    public void SetView(TTeamPanelView tabEnum)
    {
        // Activates only the containers that match tabEnum and hides the rest; the member view
        // shows both the button row and the list, and None hides all of them.
        if (mJoinGo != null)
        {
            mJoinGo.SetActive(tabEnum == TTeamPanelView.enJoinList);
        }
        if (mTeamBtnGo != null)
        {
            mTeamBtnGo.SetActive(tabEnum == TTeamPanelView.enMemberList);
        }
        if (mTeamListGo != null)
        {
            mTeamListGo.SetActive(tabEnum == TTeamPanelView.enMemberList);
        }
        if (mApplyerGo != null)
        {
            mApplyerGo.SetActive(tabEnum == TTeamPanelView.enApplyerList);
        }
        if (mNearbyGo != null)
        {
            mNearbyGo.SetActive(tabEnum == TTeamPanelView.enNearbyPlayerList);
        }
        if (mTeamActivePanel != null)
        {
            mTeamActivePanel.gameObject.SetActive(tabEnum == TTeamPanelView.enActiveList);
        }
    }

    //通过成员界面
    private void OnTabMemeberClicked(ExUIWidget sender)
    {
        // Sets the view and buttons, then fills the slots by position from
        // GetValidTeamMembersIndex. Slot i takes the i-th index while one exists (i + 1 > Count
        // means none is left) and -1 otherwise. With indices [0, 2] and four slots, slots 0 and 1
        // get 0 and 2, and slots 2 and 3 get -1.
        mCurrentTabEnum = TTeamPanelView.enMemberList;
        SetView(mCurrentTabEnum);
        SetButtonState();

        List<int> calculateValidData = TeamManager.GetInstance().GetValidTeamMembersIndex();
        if (mTeamMemberNodeList != null)
        {
            for (int i = 0; i < mTeamMemberNodeList.Count; ++i)
            {
                if (i + 1 > calculateValidData.Count)
                {
                    mTeamMemberNodeList[i].SetData(-1);
                }
                else
                {
                    mTeamMemberNodeList[i].SetData(calculateValidData[i]);
                }
            }
        }
        SetCreateBtnStatus();
    }

    private void SetNearByTip1Label(bool boo)
    {
        if (mNearByTip1Label != null)
        {
            mNearByTip1Label.gameObject.SetActive(boo);
        }
    }

    private void SetApplyerTip1Label(bool boo)
    {
        if (mApplyerTip1Label != null)
        {
            mApplyerTip1Label.gameObject.SetActive(boo);
        }
    }
    //通过申请界面
    private void OnTabApplyersClicked(ExUIWidget sender)
    {
        // Rebuilds the applicant rows: clears the view, shows the empty tip when GetApplyersCount
        // is zero, otherwise collects present applicants from slots 0 to 19. When the player is
        // not in a team the scan stops at once, so the tip stays hidden and zero rows are added.
        mCurrentTabEnum = TTeamPanelView.enApplyerList;
        SetView(mCurrentTabEnum);
        if (mApplyerListView == null)
        {
            return;
        }

        mApplyerListView.Clear();
        if (TeamManager.GetInstance().GetApplyersCount() <= 0)
        {
            SetApplyerTip1Label(true);
            return;
        }
        SetApplyerTip1Label(false);

        if (mLisApplyers == null)
        {
            mLisApplyers = new List<UITeamApplyerNode>();
        }

        List<CTMBasicData> listData = new List<CTMBasicData>();
        for (int i = 0; i < 20; ++i)
        {
            if (!TeamManager.GetInstance().IsInTeam())
            {
                break;
            }
            CTMBasicData applyer = TeamManager.GetInstance().GetTeamApplyer(i);
            if (applyer == null || !applyer.Present)
            {
                continue;
            }
            listData.Add(applyer);
        }
        // AddItem receives only the row count, so the collected applicants are handed over first
        // through the shared UITeamApplyerNodeData list; each build, including FillApplyerList's,
        // overwrites that list.
        UITeamApplyerNodeData.GetInstance().m_ListViewDataList = listData;
        int count = listData.Count;
        mApplyerListView.AddItem<UITeamApplyerNode>(count, false);
    }

    // The applicant rows (team_panel's applicant tab and team_apply_panel): the present applicants
    // of slots 0 to 19, while the player is in a team.
    internal static void FillApplyerList(UIListView listView)
    {
        // Unlike OnTabApplyersClicked, it neither clears listView nor checks the applicant count
        // or shows a tip, so clearing and any empty tip are left to the caller.
        List<CTMBasicData> listData = new List<CTMBasicData>();
        for (int i = 0; i < 20; ++i)
        {
            if (!TeamManager.GetInstance().IsInTeam())
            {
                break;
            }
            CTMBasicData applyer = TeamManager.GetInstance().GetTeamApplyer(i);
            if (applyer == null || !applyer.Present)
            {
                continue;
            }
            listData.Add(applyer);
        }
        UITeamApplyerNodeData.GetInstance().m_ListViewDataList = listData;
        int count = listData.Count;
        listView.AddItem<UITeamApplyerNode>(count, false);
    }

    //附近界面
    private void OnTabNearbyClicked(ExUIWidget sender)
    {
        // Sends a screen-player request, then draws at once from the data TeamManager already
        // holds; OnNearbyPlayerChanged redraws when GENearbyPalyerChanged arrives while this tab
        // is current.
        mCurrentTabEnum = TTeamPanelView.enNearbyPlayerList;
        LorvoNor.MsgTeam.SendScreenPlayerInfoRequest();
        SetView(mCurrentTabEnum);
        SetCreateBtnStatus();
        FlushNeaarByData();
    }

    //通过活动界面
    private void OnTabActiveClicked(ExUIWidget sender)
    {
        mCurrentTabEnum = TTeamPanelView.enActiveList;
        SetView(mCurrentTabEnum);
        mTeamActivePanel.Flush();
    }

    //通过加入组队界面
    private void OnTabJoinClicked(ExUIWidget sender)
    {
        // Only switches the visible container to the join view; no data is loaded here.
        mCurrentTabEnum = TTeamPanelView.enJoinList;
        SetView(mCurrentTabEnum);
    }

    //成员节点被按下
    private void UITeamMemberNodeClick(GameObject go)
    {
        // Selects the node whose GameObject is go and deselects every other one, so at most one
        // slot stays selected.
        if (mTeamMemberNodeList != null)
        {
            for (int i = 0; i < mTeamMemberNodeList.Count; ++i)
            {
                if (mTeamMemberNodeList[i] != null)
                {
                    mTeamMemberNodeList[i].SetSelect(mTeamMemberNodeList[i].gameObject == go);
                }
            }
        }
    }

    private void OnTeamAICheckBoxClicked()
    {
        LorvoNor.MsgTeam.SendTeamMemberAutoFollowRequest(mAutoTeamAI.isChecked);
    }

    private void FlushNeaarByData()
    {
        // With no list view it returns without changing anything, including the tip.
        if (mNearbyMemberListView == null)
        {
            return;
        }
        mNearbyMemberListView.Clear();

        List<TeamManager.ScreenPlayer> nearData = TeamManager.GetInstance().GetServerScreenPlayersData();//获取服务器传过的数据
        // Null or empty server data shows the empty tip and adds no rows; otherwise the players
        // reach the rows through UINearbyPlayerNodeData, one row each.
        if (nearData == null || nearData.Count <= 0)
        {
            SetNearByTip1Label(true);
            return;
        }
        SetNearByTip1Label(false);

        UINearbyPlayerNodeData.GetInstance().m_ListViewDataList = nearData;
        int count = nearData.Count;
        mNearbyMemberListView.AddItem<UINearbyPlayerNode>(count, false);
    }

    // The nearby players' rows (team_panel's nearby tab and team_invite_panel), setTip showing the
    // empty-list tip.
    internal static void FlushNearbyList(UIListView listView, System.Action<bool> setTip)
    {
        // Past the null view check, setTip is called with true or false on every path, so it must
        // not be null. The shared UINearbyPlayerNodeData list holds whatever the last caller
        // stored.
        if (listView == null)
        {
            return;
        }
        listView.Clear();

        List<TeamManager.ScreenPlayer> nearData = TeamManager.GetInstance().GetServerScreenPlayersData();//获取服务器传过的数据
        if (nearData == null || nearData.Count <= 0)
        {
            setTip(true);
            return;
        }
        setTip(false);

        UINearbyPlayerNodeData.GetInstance().m_ListViewDataList = nearData;
        int count = nearData.Count;
        listView.AddItem<UINearbyPlayerNode>(count, false);
    }

    private void SetCreateBtnStatus()
    {
        if (mCreateTeamBtn != null)
        {
            // The create button is visible only outside a team; SetButtonState applies the same
            // rule.
            mCreateTeamBtn.gameObject.SetActive(!TeamManager.GetInstance().IsInTeam());
        }
    }

    private void FlushApplyerCount()
    {
        // Shows the badge while the applicant count is above zero and hides it otherwise, calling
        // SetActive only when the state actually changes.
        int applyerCount = TeamManager.GetInstance().GetApplyersCount();
        if (applyerCount <= 0)
        {
            if (mObjApplyerBack != null && mObjApplyerBack.activeSelf)
            {
                mObjApplyerBack.SetActive(false);
            }
        }
        else
        {
            if (mObjApplyerBack != null && mObjApplyerBack.activeSelf == false)
            {
                mObjApplyerBack.SetActive(true);
            }
        }
    }

    private void ChangeTeamFollowBtnState(bool btnLeaderFollowDisable, bool btnLeaderCancelFollowDisable, bool btnMemberFollowDisable, bool btnMemberCancelFollowDisable)
    {
        // Each flag is written to isEnabled of its button, so true enables it; null buttons are
        // skipped.
        if (mBtnTeamLeaderFollow != null)
        {
            mBtnTeamLeaderFollow.isEnabled = btnLeaderFollowDisable;
        }
        if (mBtnCancelTeamLeaderFollow != null)
        {
            mBtnCancelTeamLeaderFollow.isEnabled = btnLeaderCancelFollowDisable;
        }
        if (mBtnTeamMemberFollow != null)
        {
            mBtnTeamMemberFollow.isEnabled = btnMemberFollowDisable;
        }
        if (mBtnCancelTeamMemberFollow != null)
        {
            mBtnCancelTeamMemberFollow.isEnabled = btnMemberCancelFollowDisable;
        }
    }

    private void SetButtonState()
    {
        if (mCreateTeamBtn != null)
        {
            mCreateTeamBtn.gameObject.SetActive(!TeamManager.GetInstance().IsInTeam());
        }

        // Visibility by team state: outside a team, dismiss, leave and both follow groups are
        // hidden; a leader sees dismiss, leave and the leader follow group; a member sees leave
        // and the member follow group. Follow buttons are shown or hidden through their parent
        // GameObject, not the button itself.
        if (!TeamManager.GetInstance().IsInTeam())
        {
            if (mBtnDisMiss != null)
            {
                mBtnDisMiss.gameObject.SetActive(false);
            }
            if (mBtnTeamLeaderFollow != null)
            {
                mBtnTeamLeaderFollow.transform.parent.gameObject.SetActive(false);
            }
            if (mBtnTeamMemberFollow != null)
            {
                mBtnTeamMemberFollow.transform.parent.gameObject.SetActive(false);
            }
            if (mBtnLeave != null)
            {
                mBtnLeave.gameObject.SetActive(false);
            }
        }
        else
        {
            if (TeamManager.GetInstance().IsLeader())
            {
                if (mBtnDisMiss != null)
                {
                    mBtnDisMiss.gameObject.SetActive(true);
                }
                if (mBtnTeamLeaderFollow != null)
                {
                    mBtnTeamLeaderFollow.transform.parent.gameObject.SetActive(true);
                }
                if (mBtnTeamMemberFollow != null)
                {
                    mBtnTeamMemberFollow.transform.parent.gameObject.SetActive(false);
                }
                if (mBtnLeave != null)
                {
                    mBtnLeave.gameObject.SetActive(true);
                }
            }
            else
            {
                if (mBtnDisMiss != null)
                {
                    mBtnDisMiss.gameObject.SetActive(false);
                }
                if (mBtnTeamLeaderFollow != null)
                {
                    mBtnTeamLeaderFollow.transform.parent.gameObject.SetActive(false);
                }
                if (mBtnTeamMemberFollow != null)
                {
                    mBtnTeamMemberFollow.transform.parent.gameObject.SetActive(true);
                }
                if (mBtnLeave != null)
                {
                    mBtnLeave.gameObject.SetActive(true);
                }
            }
        }

        // Dismiss and leave are also enabled only while in a team, the same condition as their
        // visibility above.
        if (!TeamManager.GetInstance().IsInTeam())
        {
            if (mBtnDisMiss != null)
            {
                mBtnDisMiss.isEnabled = false;
            }
            if (mBtnLeave != null)
            {
                mBtnLeave.isEnabled = false;
            }
        }
        else
        {
            if (mBtnDisMiss != null)
            {
                mBtnDisMiss.isEnabled = true;
            }
            if (mBtnLeave != null)
            {
                mBtnLeave.isEnabled = true;
            }
        }
      
        // All four follow buttons end up enabled in every case; which group can be seen is decided
        // by the parent toggles above.
        ChangeTeamFollowBtnState(true, true, true, true);
    }

    private void OpenSelectActive()
    {
        // Opens the target activity window; the modify button wired in Awake calls this.
        GameUIManager.instance.ShowWindow("target_active_panel");
    }
}
