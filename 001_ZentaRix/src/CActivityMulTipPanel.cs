/*
 * Drives a panel for entering a multi-player activity. It reads the activity entry sheet named in
 * the show parameters and fills in the difficulty buttons with their required levels, the rewards,
 * the cost item, and either a single action button or a three-button row. It also lists the teams
 * currently open for the chosen activity. Awake caches every widget once; OnShow subscribes to
 * client events, then FlushUI fills the panel and ends in OnDifficultyClick, which fixes the
 * selected difficulty and dungeon sheet id and requests the team list. That request repeats from
 * Update every three seconds and on several events, and OnActivityTeamResponse accepts a fresh
 * reply only when its type and parameter equal m_CounterType and m_CounterId, which the last
 * request saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class CActivityMulTipPanel : GameUIPanelBase
{
    /// <summary>
    /// Static, so every instance of the panel shares it. When it is non-null,
    /// OnActivityTeamResponse looks for the row whose leader_full_id equals this one's and selects
    /// that row after a rebuild. When it is null, the first row is selected.
    /// </summary>
    public static ZentaRix.PBMsgTeamInfo m_CurItemInfo = null;

    private UILabel m_TitleLabel;
    private UILabel m_CostItemNum;
    private UILabel m_MatchingLabel;
    private UILabel m_OneBtnMatchingLabel;
    private UIButton m_OkBtn;
    private UIButton m_CreateTeamAcitveBtn;
    private UILabel m_CreateTeamAcitveBtnLabel;
    /// <summary>
    /// These four lists are filled together in Awake, with one entry per difficulty button that was
    /// found. Index i therefore names the same button in all four. Label and background entries can
    /// still be null when a child is missing.
    /// </summary>
    List<UIButton> m_DifficultiesBtns = new List<UIButton>();
    List<UILabel> m_DifficultiesLabels = new List<UILabel>();
    List<GameObject> m_DifficultiesBgNormals = new List<GameObject>();
    List<GameObject> m_DifficultiesBgSelects = new List<GameObject>();

    private GameObject m_ThreeBtnGo;
    private UIButton mBtnFriend1;
    private UIButton mBtnFight1;
    private UIButton mBtnMatch1;

    private GameObject m_CostItemGo;
    private ExUIRichLabel m_DescLabel;
    private UILabel m_OpenTimeLabel;
    List<UIGameItemEx2> m_AwardItems = new List<UIGameItemEx2>();

    private GameObject m_ExpGo;
    private UIGameItemEx2 m_ExpGameItem;
    private UILabel m_ExpLabel;

    private UIListView m_TeamList;
    private UIGameItemEx2 m_CostItem;
    private GameObject m_TeamGo;
    /// <summary>
    /// Taken from the first show parameter. If a later OnShow passes no list, the previous name
    /// stays and FlushUI reloads the same activity.
    /// </summary>
    private string m_SheetName;
    private int m_InitItemIndex;
    private BellaZo.ActivityEntrySheet m_CurrentActivitySheet;
    private bool mEveListen = false;
    /// <summary>
    /// Dungeon sheet id for the current activity and difficulty, from
    /// ActivityManager.GetDungeonSheetId. Matching, booking and begin requests all send it, and
    /// FlushUI tests it against 0 to pick the single button's label.
    /// </summary>
    private uint m_CurSelDungeonSheetID = 0;
    /// <summary>
    /// Written only by ShowActCostInfo, when a cost item exists and the cost widgets are present.
    /// BeginApplay reads it to decide between opening the mall and applying.
    /// </summary>
    private bool m_CostEnough = false;

    /// <summary>
    /// The counter type and id sent by the last team-list request. They let OnActivityTeamResponse
    /// discard replies that belong to another activity or difficulty.
    /// </summary>
    private uint m_CounterType;
    private uint m_CounterId;

    /// <summary>
    /// Seconds since the last periodic team-list request. Update compares it against m_FlushTime.
    /// </summary>
    private float m_CurFlushTime = 0f;
    private float m_FlushTime = 3f;

    private GameObject m_NoneTeamGo;
    private UILabel m_TeamNoticeLabel;

    /// <summary>
    /// Selected difficulty position. -1 means no difficulty; FlushUI forces -1 for every activity
    /// that is not a dungeon, and SetDifficultyBtnBg then highlights button 0.
    /// </summary>
    private int m_DifficultyIndex = -1;
    /// <summary>
    /// Required player level per difficulty, built by ShowThreeBtnsUI in DungeonList order. A null
    /// entry or a missing dungeon sheet adds nothing, so every later position moves down by one.
    /// </summary>
    private List<int> m_OpenLevelList = new List<int>();

    int initDifIndex = 0;
    /// <summary>
    /// The last snapshot of TeamManager.mActivityTeamInfo. OnActivityTeamResponse rebuilds the list
    /// from scratch while it is null or empty, and only resizes the list once it holds rows.
    /// </summary>
    T3GameClient.TeamManager.ActivityTeamInfo teamInfo;

    /// <summary>
    /// Set when the remembered team or the local leader's team is found in the current list. While
    /// true, a rebuild that fails to find m_CurItemInfo does not reset the selection to row 0.
    /// </summary>
    bool m_InTeamList = false;

    /// <summary>
    /// Looks up and caches every widget under Anchor/Window. If that node is missing, all fields
    /// stay null, and the later methods guard against null before use.
    /// </summary>
    void Awake()
    {
        GameObject upGo = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");

        if (null == upGo)
        {
            return;
        }

        UIButton closeBtn = ObjectCommon.GetChildUIButton(upGo, "Btn0");
        if (closeBtn != null)
        {
            // EventDelegate.Set replaces the button's whole onClick list, so running Awake again
            // would not stack handlers.
            EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
        }
        UIEventListener childbg = ObjectCommon.GetChildComponent<UIEventListener>(upGo, "bg");
        if (childbg != null)
        {
            childbg.onClick = OnClickBgBtn;
        }
        
        GameObject lv1Go = ObjectCommon.GetChild(upGo, "lv1");
        if (null != lv1Go)
        {
            //创建、取消
            m_CreateTeamAcitveBtn = ObjectCommon.GetChildUIButton(lv1Go, "BtnCreateTeam");
            m_CreateTeamAcitveBtnLabel = ObjectCommon.GetChildUILabel(lv1Go, "BtnCreateTeam/$l1");
            if (null != m_CreateTeamAcitveBtnLabel)
            {
                m_CreateTeamAcitveBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TeamActive_L");
                         
            }

            if (null != m_CreateTeamAcitveBtn)
            {
                // Hidden from the start, and FlushUI hides it again in both layouts. Only its
                // label is updated later, by FlushMatchingBtn.
                m_CreateTeamAcitveBtn.gameObject.SetActive(false);
                EventDelegate.Set(m_CreateTeamAcitveBtn.onClick, OnCreateTeamAcitive);
            }
            GameObject infoGo = ObjectCommon.GetChild(lv1Go, "p_info");
            if (null != infoGo)
            {
                GameObject lvsGo = ObjectCommon.GetChild(infoGo, "b_lv");
                if (null != m_DifficultiesBtns)
                {
                    // Looks up Btn0 to Btn3 under b_lv. Missing buttons are skipped, so the lists
                    // can hold fewer than four entries.
                    for (int i = 0; i < 4; ++i)
                    {
                        // A C# for loop shares one variable across all iterations, so the lambda
                        // needs this per-iteration copy. Without it, every button would report 4.
                        int index = i;
                        UIButton btn = ObjectCommon.GetChildUIButton(lvsGo, "Btn" + i);
                        if (null == btn)
                        {
                            continue;
                        }
                        m_DifficultiesBtns.Add(btn);
                        m_DifficultiesLabels.Add(ObjectCommon.GetChildUILabel(btn.gameObject, "lvlabel"));
                        m_DifficultiesBgNormals.Add(ObjectCommon.GetChild(btn.gameObject, "Background"));
                        m_DifficultiesBgSelects.Add(ObjectCommon.GetChild(btn.gameObject, "Backgroundselect"));
                        EventDelegate.Set(btn.onClick, () => { OnDifficultyClick(index); });
                    }
                }
                m_OpenTimeLabel = ObjectCommon.GetChildUILabel(infoGo, "l_time");
                m_DescLabel = ObjectCommon.GetChildRichLabel(infoGo, "rl_desc");


                m_ExpGo = ObjectCommon.GetChild(infoGo, "p_exp_info");
                if (null != m_ExpGo)
                {
                    // Attaches a UIGameItemEx2 to the child "it", so the exp item can be shown
                    // through SetSheet.
                    m_ExpGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_ExpGo, "it");
                    m_ExpLabel = ObjectCommon.GetChildUILabel(infoGo, "l_exp_info");
                }
            }

            m_TitleLabel = ObjectCommon.GetChildUILabel(lv1Go, "title");
            GameObject rewardGo = ObjectCommon.GetChild(lv1Go, "p_reward");
            // Up to three reward slots, it0 to it2, each given a UIGameItemEx2. The ss_get child
            // under each slot is hidden.
            for (int i = 0; i < 3; i++)
            {
                GameObject itemGo = ObjectCommon.GetChild(rewardGo, "it" + i);
                if (null == itemGo)
                {
                    continue;
                }
                m_AwardItems.Add(itemGo.AddComponent<UIGameItemEx2>());
                GameObject tempGo = ObjectCommon.GetChild(itemGo, "ss_get");
                if (tempGo != null)
                {
                    tempGo.SetActive(false);
                }
            }
            m_CostItemGo = ObjectCommon.GetChild(lv1Go, "p_cost");
            if (null != m_CostItemGo)
            {
                m_CostItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_CostItemGo, "it3");
                if (null != m_CostItem)
                {
                    m_CostItemNum = ObjectCommon.GetChildUILabel(m_CostItem.gameObject, "l_num");
                }
            }

            m_ThreeBtnGo = ObjectCommon.GetChild(lv1Go, "ThreeBtn");
            if (null != m_ThreeBtnGo)
            {
                mBtnFriend1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn0");
                mBtnFight1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn1");
                mBtnMatch1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn2");
                if (null != mBtnFriend1)
                {
                    mBtnFriend1.mEditorStartInterval = true; 
                    // Fills the friend button's click-interval fields with
                    // ActivityManager.m_CallFirendInterTime and a string key, so repeated clicks
                    // are throttled by the button itself.
                    mBtnFriend1.mClickIntervalTime = T3GameClient.Singleton<ActivityManager>.GetInstance().m_CallFirendInterTime; 
                    mBtnFriend1.mClickIntervalKey = "ACTIVITY_REQUIRE_TOO_FREQUENCLY";
                    EventDelegate.Set(mBtnFriend1.onClick, OnBtnFriend);
                }
                if (null != mBtnFight1)
                {
                    EventDelegate.Set(mBtnFight1.onClick, OnBtnFight);
                }
                if (null != mBtnMatch1)
                {
                    EventDelegate.Set(mBtnMatch1.onClick, OnBtnMatch);
                    m_MatchingLabel = ObjectCommon.GetChildUILabel(mBtnMatch1.gameObject, "$l1");
                }
            }

            // This Btn0 sits directly under lv1 and is the single action button. It is a different
            // node from the close button Btn0 under Window and the friend button Btn0 under
            // ThreeBtn.
            m_OkBtn = ObjectCommon.GetChildUIButton(lv1Go, "Btn0");
            if (null != m_OkBtn)
            {
                m_OneBtnMatchingLabel = ObjectCommon.GetChildUILabel(m_OkBtn.gameObject, "$l1");
                EventDelegate.Set(m_OkBtn.onClick, OnBtnOK2);
            }

        }

        // The team section holds the list view and the "none" placeholder that SetNoneTeamGoView
        // toggles.
        m_TeamGo = ObjectCommon.GetChild(upGo, "team");
        if (null != m_TeamGo)
        {
            m_NoneTeamGo = ObjectCommon.GetChild(m_TeamGo, "none");
            m_TeamNoticeLabel = ObjectCommon.GetChildUILabel(m_TeamGo, "none/Label");
            m_TeamList = ObjectCommon.GetChildComponent<UIListView>(m_TeamGo, "list/ListView");
        }
    }

    /// <summary>
    /// The parameter list carries the activity sheet name at position 0 and, optionally, a dungeon
    /// id as text at position 1. Listeners are attached before FlushUI, so events raised by the
    /// requests it sends can reach this panel.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        List<string> parameters = showParam as List<string>;
        if (parameters != null)
        {
            if (parameters.Count > 0)
            {
                m_SheetName = parameters[0];
            }
            if (parameters.Count > 1)
            {
                uint dungeonId = 0;
                // A text that does not parse leaves dungeonId at 0, which
                // GetDiffValueContainDungeon then has to map.
                uint.TryParse(parameters[1], out dungeonId);

                m_DifficultyIndex  = T3GameClient.Singleton<ActivityManager>.GetInstance().GetDiffValueContainDungeon(dungeonId);                
            }
            // Inside the parameters block, so an unknown dungeon falls back to the first
            // difficulty. With no parameter list at all, the previous index is kept.
            if (m_DifficultyIndex == -1)
            {
                m_DifficultyIndex = 0;
            }
        }
        FlushUI();
        // Runs after FlushUI so the labels reflect the sheet and dungeon id that FlushUI just
        // loaded.
        FlushMatchingBtn(null);
    }

    public override void OnClose()
    {
        // Detaches the event handlers that OnShow attached. The mEveListen flag makes repeated
        // calls harmless.
        SetEventListen(false);
    }

    /// <summary>
    /// Drops widget references and calls Clear on the item widgets this panel attached in Awake.
    /// </summary>
    public override void OnRemove()
    {
        m_TitleLabel = null;
        m_DifficultiesBtns = null;
        m_DescLabel = null;
        m_OpenTimeLabel = null;

        m_CostItemNum = null;
        m_MatchingLabel = null;
        m_OkBtn = null;

        m_ThreeBtnGo = null;
        mBtnFriend1 = null;
        mBtnFight1 = null;
        mBtnMatch1 = null;

        if (null != m_ExpGameItem)
        {
            m_ExpGameItem.Clear();
            m_ExpGameItem = null;
        }

        if (null != m_AwardItems)
        {
            for (int i = 0; i < m_AwardItems.Count; ++i)
            {
                if (null == m_AwardItems[i])
                {
                    continue;
                }
                m_AwardItems[i].Clear();
                m_AwardItems[i] = null;
            }
        }
        m_AwardItems = null;
        if (null != m_CostItem)
        {
            m_CostItem.Clear();
            m_CostItem = null;
        }
    }

    /// <summary>
    /// Skips the call when the state already matches, so handlers are never registered twice or
    /// removed twice. GERefreshMacth gets two handlers: one refreshes the button labels and the
    /// other re-requests the team list.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMacth, FlushMatchingBtn);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, FlushCostUI);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMacth, SendMathchingList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEActivityTeamChange, OnActivityTeamResponse);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERequestActTeamList, OnRequestActTeamList);
          
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMacth, FlushMatchingBtn);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, FlushCostUI);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMacth, SendMathchingList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEActivityTeamChange, OnActivityTeamResponse);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERequestActTeamList, OnRequestActTeamList);
            
        }
        mEveListen = bListen;
    }

    /// <summary>
    /// Polls the team list on a timer. For example, at 60 frames per second the counter passes 3
    /// after about 181 frames; then it resets to 0 and one request is sent with the current
    /// difficulty.
    /// </summary>
    void Update()
    {
        m_CurFlushTime += Time.deltaTime;
        if (m_CurFlushTime > m_FlushTime)
        {
            m_CurFlushTime = 0f;
            SendActivityTeamList(m_DifficultyIndex);

        }
    }

    private void OnClickCloseBtn()
    {
        // Closes the window by its registered name through the manager's rollback path, so the
        // background click and the close button behave the same.
        GameUIManager.instance.CloseWindowToRollback("activity_multips_panel");
    }

    void OnClickBgBtn(GameObject obj)
    {
        OnClickCloseBtn();
    }

    /// <summary>
    /// Order matters here. The index and highlight come first, then the level gate, then the
    /// dungeon id, and the id must be set before FlushMatchingBtn, the award refresh, the team-list
    /// request and the cost refresh use it. For example, index 2 with m_OpenLevelList [30, 40, 50]
    /// and player level 45 compares 45 &gt;= 50 and disables all three buttons. Index -1 skips the
    /// level gate entirely.
    /// </summary>
    private void OnDifficultyClick(int index)
    {

        m_DifficultyIndex = index;
        SetDifficultyBtnBg(m_DifficultyIndex, true);
        if (index != -1 && m_OpenLevelList != null && index < m_OpenLevelList.Count && T3GameClient.Singleton<T3GameClient.EntityManager>.Instance.GetUserEntity() != null)
        {
            SetThreeBtnEnable(T3GameClient.Singleton<T3GameClient.EntityManager>.Instance.GetUserEntity().GetLevelValue() >= m_OpenLevelList[index] ? true : false);
        }

        m_CurSelDungeonSheetID = T3GameClient.Singleton<ActivityManager>.GetInstance().GetDungeonSheetId(m_CurrentActivitySheet, m_DifficultyIndex);
        FlushMatchingBtn(null);
        FlushAward(m_CurrentActivitySheet, m_DifficultyIndex);


        SendActivityTeamList(m_DifficultyIndex);

        ShowActCostInfo();
    }

    private void OnBtnFriend()
    {

        if (m_CurrentActivitySheet == null)
        {
            return;
        }

        // Always sends a friend request, unlike CallFirend, which cancels the booking instead when
        // already matching.
        T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SendFriend(m_CurSelDungeonSheetID, (uint)m_CurrentActivitySheet.GetCounterType(), m_CurrentActivitySheet.GetName());


    }

    private void OnBtnFight()
    {
        // Guild activities start travel on the world map using the sheet's join parameter and
        // close this panel. Every other type goes through ActivityManager.TryBeginBattle with the
        // current difficulty.
        if (m_CurrentActivitySheet != null && m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Guild)
        {
            UIAreaWorldMap.WhereGoStart(m_CurrentActivitySheet.GetJoinParam());
            OnClickCloseBtn();
            return;
        }

        T3GameClient.Singleton<ActivityManager>.GetInstance().TryBeginBattle(m_CurrentActivitySheet, m_DifficultyIndex);
    }

    /// <summary>
    /// Guild activities first record the chosen dungeon id under the sheet name, then toggle
    /// matching through CallFirend.
    /// </summary>
    private void OnCreateTeamAcitive()
    {
        if (m_CurrentActivitySheet == null)
        {
            return;
        }

        if ((null != m_CurrentActivitySheet) && (null != m_CurrentActivitySheet.sheetID) && (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Guild))
        {
            T3GameClient.Singleton<ActivityManager>.GetInstance().SetRecordActive(m_CurrentActivitySheet.sheetID.Name, m_CurSelDungeonSheetID);
        }

        CallFirend();

    }

    private void OnBtnMatch()
    {

        // Multi-match-room activities may only proceed if ActivityManager.IsCanEntryBreakDungeon
        // accepts the sheet's counter parameter. Otherwise the click does nothing.
        if (m_CurrentActivitySheet != null && m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_MultiMatchRoom)
        {
            if (!T3GameClient.Singleton<ActivityManager>.GetInstance().IsCanEntryBreakDungeon(m_CurrentActivitySheet.GetCounterParam()))
            {
                return;
            }
        }

        if (m_CurrentActivitySheet == null)
        {
            return;
        }

        // Dungeon activities record the chosen dungeon id under the sheet name. FlushUI reads this
        // back through GetRecordActive.
        if ((null != m_CurrentActivitySheet.sheetID) && (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Dungeon))
        {
            T3GameClient.Singleton<ActivityManager>.GetInstance().SetRecordActive(m_CurrentActivitySheet.sheetID.Name, m_CurSelDungeonSheetID);
        }

        CallFirend();

    }

    /// <summary>
    /// Toggles the booking: when TeamManager reports no matching for this dungeon id and counter
    /// type, it sends a friend request, and otherwise it cancels the booking. It assumes
    /// m_CurrentActivitySheet is not null, which both callers check first.
    /// </summary>
    void CallFirend()
    {
        if (!T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().IsMatching(m_CurSelDungeonSheetID, (T3GameClient.ECounterType)m_CurrentActivitySheet.GetCounterType()))
        {
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SendFriend(m_CurSelDungeonSheetID, (uint)m_CurrentActivitySheet.GetCounterType(), m_CurrentActivitySheet.GetName());
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SendCancleBook(m_CurSelDungeonSheetID, (uint)m_CurrentActivitySheet.GetCounterType());
        }
    }

    /// <summary>
    /// Handler for the single action button. It passes the sheet, the dungeon id and the difficulty
    /// to ActivityManager.BeginActivity.
    /// </summary>
    private void OnBtnOK2()
    {
        if (m_CurrentActivitySheet == null)
        {
            return;
        }
        T3GameClient.Singleton<ActivityManager>.GetInstance().BeginActivity(m_CurrentActivitySheet, m_CurSelDungeonSheetID, m_DifficultyIndex);
    }

    /// <summary>
    /// Relies on m_CostEnough from the last ShowActCostInfo. When the cost is not covered, it opens
    /// mall_panel with two fixed attach parameters instead of applying.
    /// </summary>
    private void BeginApplay()
    {
        if (!m_CostEnough)
        {
            List<string> attachGoodsSheetName = new List<string>();
            attachGoodsSheetName.Add("1");
            attachGoodsSheetName.Add("0");
            GameUIManager.instance.ShowWindow("mall_panel", true, attachGoodsSheetName);

            return;
        }
        T3GameClient.Singleton<ActivityManager>.GetInstance().BeginApply(m_CurrentActivitySheet, m_CurSelDungeonSheetID, m_DifficultyIndex);
    }

    /// <summary>
    /// Shows the select background on the chosen button and the normal background on all others. -1
    /// is treated as 0, so with four buttons and index -1, button 0 is highlighted and buttons 1 to
    /// 3 look normal.
    /// </summary>
    void SetDifficultyBtnBg(int index, bool lvOK)
    {
        if (null == m_DifficultiesBtns || null == m_DifficultiesBgSelects || null == m_DifficultiesBgNormals)
        {
            return;
        }
        if (index == -1)
        {
            index = 0;
        }
        for (int i = 0; i < m_DifficultiesBtns.Count; i++)
        {
            // Skips a button whose background lists are shorter or hold null, so the lists can
            // differ in length without throwing.
            if (null == m_DifficultiesBtns[i] || i >= m_DifficultiesBgSelects.Count || i >= m_DifficultiesBgNormals.Count
                || null == m_DifficultiesBgNormals[i] || null == m_DifficultiesBgSelects[i])
                continue;
            m_DifficultiesBgSelects[i].gameObject.SetActive(i == index ? true : false);
            m_DifficultiesBgNormals[i].gameObject.SetActive(i == index ? false : true);
           
        }
    }

    /// <summary>
    /// Works out the counter id for the team-list request from the activity's counter type. Guild
    /// uses the id of the sheet named by the counter parameter. Dungeon uses the id of
    /// DungeonList[difIndex].DungeonName in the share-time sheet. Other types use the id of the
    /// counter parameter when it names a dungeon sheet. Any lookup that fails leaves the id at 0.
    /// </summary>
    void SendActivityTeamList(int difIndex = -1)
    {
        if (null == m_CurrentActivitySheet || null == m_CurrentActivitySheet.sheetID)
        {
            return;
        }

        uint counterId = 0;
        if (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Guild)
        {
            counterId = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetIDByName(m_CurrentActivitySheet.GetCounterParam());
        }
        else if (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Dungeon)
        {
            BellaZo.DgShareTimeSheet dgShareTimeSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDgShareTimeSheet(m_CurrentActivitySheet.GetCounterParam());
            if (null != dgShareTimeSheet)
            {
                // A difIndex of -1 or one past the end of DungeonList leaves counterId at 0.
                if (null != dgShareTimeSheet.DungeonList && difIndex != -1 && difIndex < dgShareTimeSheet.DungeonList.Length)
                {
                    if (null != dgShareTimeSheet.DungeonList[difIndex])
                    {
                        counterId = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetIDByName(dgShareTimeSheet.DungeonList[difIndex].DungeonName);
                    }
                }
            }
        }
        else
        {
            BellaZo.DungeonSheet dungeonSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDungeonSheet(m_CurrentActivitySheet.GetCounterParam());
            if (dungeonSheet != null)
            {
                counterId = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetIDByName(m_CurrentActivitySheet.GetCounterParam());
            }
        }

        // The type and id are stored before the multi-match-room override, so m_CounterId keeps
        // the looked-up id even though the request sends 0.
        m_CounterType = (uint)m_CurrentActivitySheet.GetCounterType();
        m_CounterId = counterId;
        if (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_MultiMatchRoom)
        {
            counterId = 0;
        }
        T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SendActivityTeamListReq(m_CounterType, counterId);
    }

    /// <summary>
    /// Reloads everything for m_SheetName. An unknown sheet returns early and leaves the previous
    /// contents on screen. Dungeon activities keep the chosen difficulty, or ask GetNearDif when
    /// none is set, and build one button per difficulty. Other activities show a single button with
    /// the activity's open level.
    /// </summary>
    private void FlushUI()
    {
        m_CurrentActivitySheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetActivityEntrySheet(m_SheetName);
        if (m_CurrentActivitySheet == null || m_CurrentActivitySheet.sheetID == null)
        {
            return;
        }
        int openLevel = T3GameClient.Singleton<ActivityManager>.GetInstance().GetActiveOpenLevel(m_CurrentActivitySheet.sheetID.ID);

        if (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Dungeon)
        {
            uint dungeonId = T3GameClient.Singleton<ActivityManager>.GetInstance().GetRecordActive(m_CurrentActivitySheet.sheetID.Name);
            if (m_DifficultyIndex == -1)
            {
                m_DifficultyIndex = T3GameClient.Singleton<ActivityManager>.GetInstance().GetNearDif(m_CurrentActivitySheet);
            }
            // Fills m_OpenLevelList, which OnDifficultyClick reads below for the level gate.
            ShowThreeBtnsUI();

        }
        else
        {
            // Non-dungeon activities have no difficulty. The single open level is shown on button
            // 0, and SetDifBtnsLabelValue hides the rest.
            m_DifficultyIndex = -1;
            List<int> tmpString = new List<int>();
            tmpString.Add(openLevel);
            SetDifBtnsLabelValue(tmpString);

        }
        // Runs before the title and button layout are set, so the selection, awards, team request
        // and cost use the new sheet first.
        OnDifficultyClick(m_DifficultyIndex);

        // Hidden first, so switching to another activity hides the exp block. It is shown again
        // only for the sheet named in Setting.ActivityShowExpSheetName.
        if (m_ExpGo != null)
        {
            m_ExpGo.SetActive(false);
        }
        if (m_CurrentActivitySheet.sheetID.Name == xyjClient.Setting.ActivityShowExpSheetName)
        {
            if (m_ExpGo != null)
            {
                m_ExpGo.SetActive(true);
            }
            if (m_ExpGameItem != null)
            {
                var itemSheet = T3GameClient.Singleton<SheetManager>.Instance.GetItemSheet(xyjClient.Setting.ActivityShowExpItemSheetName);
                // Shows the exp item with the count of that item currently held in the equip bag
                // assembly.
                int count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(xyjClient.Setting.ActivityShowExpItemSheetName, TItemAssemble.enBagEquip);
                m_ExpGameItem.SetSheet(itemSheet, count);
            }

            if (m_ExpLabel != null)
            {
                m_ExpLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ExpDouble"), xyjClient.Setting.ActivityShowExpDouble);
            }
        }
        if (m_TitleLabel != null)
        {
            // Wraps the name in [b] and [/b] so the label renders it in bold.
            m_TitleLabel.text = string.Format("[b]{0}[/b]", m_CurrentActivitySheet.GetName());
        }

        if (m_DescLabel != null)
        {
            m_DescLabel.text = (m_CurrentActivitySheet.GetDescription());
        }
        if (m_OpenTimeLabel != null)
        {
            m_OpenTimeLabel.text = (T3GameClient.Singleton<ActivityManager>.GetInstance().GetActivityOpenTime(m_CurrentActivitySheet));
        }

        // Recomputed here with the final difficulty index, which is the same value
        // OnDifficultyClick already stored.
        m_CurSelDungeonSheetID = T3GameClient.Singleton<ActivityManager>.GetInstance().GetDungeonSheetId(m_CurrentActivitySheet, m_DifficultyIndex);

        if (null == m_OkBtn || null == m_ThreeBtnGo)
        {
            return;
        }

        // GetBtnNum picks the layout: 1 shows the single OK button, and 3 shows the three-button
        // row. Any other value leaves both roots as they were.
        if (m_CurrentActivitySheet.GetBtnNum() == 1)
        {
            if (null != m_OkBtn)
            {
                m_OkBtn.gameObject.SetActive(true);
            }
            if (null != m_ThreeBtnGo)
            {
                m_ThreeBtnGo.SetActive(false);
            }

            //创建、取消
            if (null != m_CreateTeamAcitveBtn)
            {
                m_CreateTeamAcitveBtn.gameObject.SetActive(false);
            }

            // The single button is enabled only when the player's level is at least the activity's
            // open level. For example, level 29 against open level 30 disables it.
            SetOneBtnEnable(T3GameClient.Singleton<T3GameClient.EntityManager>.Instance.GetUserEntity().GetLevelValue() >= openLevel ? true : false);
       
            // Sets BeginApply only when no dungeon id was resolved. FlushMatchingBtn, which runs
            // next, may replace this text.
            if (null != m_OneBtnMatchingLabel && m_CurSelDungeonSheetID == 0)
            {
                m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BeginApply");
            }

            FlushMatchingBtn(null);

        }
        else if (m_CurrentActivitySheet.GetBtnNum() == 3)
        {
            if (null != m_OkBtn)
            {
                m_OkBtn.gameObject.SetActive(false);
            }

            if (null != m_ThreeBtnGo)
            {
                m_ThreeBtnGo.SetActive(true);
            }

            if (null != mBtnFight1)
            {
                // Guild activities hide the fight button because their entry path goes through the
                // world map.
                mBtnFight1.gameObject.SetActive(m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Guild ? false : true);
            }

            //创建、取消
            if (null != m_CreateTeamAcitveBtn)
            {
                m_CreateTeamAcitveBtn.gameObject.SetActive(false);
            }

            SetThreeBtnEnable(T3GameClient.Singleton<T3GameClient.EntityManager>.Instance.GetUserEntity().GetLevelValue() >= openLevel ? true : false);

            FlushMatchingBtn(null);
        }

        ShowActCostInfo();
    }

    /// <summary>
    /// Asks ActivityManager to fill the cost item, required count and held count through ref
    /// parameters. With no activity or no cost item, the cost block is hidden.
    /// </summary>
    private void ShowActCostInfo()
    {
        if (null == m_CurrentActivitySheet)
        {
            if (m_CostItemGo != null)
            {
                m_CostItemGo.SetActive(false);
            }
            return;
        }

        BellaZo.ItemSheet costItem = null;
        int costNum = 0;
        int costHave = 0;

        T3GameClient.Singleton<ActivityManager>.GetInstance().GetActivityCostItem(m_CurrentActivitySheet, m_DifficultyIndex, ref costItem, ref costNum, ref costHave);
        if (null == m_CostItemGo)
        {
            return;
        }
        if (costItem == null)
        {
            m_CostItemGo.SetActive(false);
            return;
        }
        else
        {
            // For bound yuanbao, the held amount is read from MoneyManger's money value rather
            // than from the inventory count.
            if (costItem.m_ItemType == Common.TItemType.BoundYuanbao)
            {
                costHave = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(Common.TConsumeType.BoundYuanBao);
            }
            m_CostItemGo.SetActive(true);
            if (null != m_CostItemNum)
            {
                m_CostItemNum.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("EveryCost");
            }
            // For example, costNum 5 with costHave 3 gives false. The item widget then receives
            // both numbers for display.
            m_CostEnough = costHave >= costNum ? true : false;
            if (null != m_CostItem)            
                m_CostItem.SetSheet(costItem,costHave,costNum);            
        }
    }

    /// <summary>
    /// Enables or disables all three buttons together. Nothing changes if any one of them is
    /// missing.
    /// </summary>
    void SetThreeBtnEnable(bool enable)
    {
        if (null == mBtnFriend1 || null == mBtnFight1 || null == mBtnMatch1)
        {
            return;
        }
        mBtnFriend1.isEnabled = enable;
        mBtnFight1.isEnabled = enable;
        mBtnMatch1.isEnabled = enable;
    }

    void SetOneBtnEnable(bool enable)
    {
        if (m_OkBtn != null)
        {
            m_OkBtn.isEnabled = enable;
        }
    }

    /// <summary>
    /// Builds m_OpenLevelList from the share-time sheet named by the counter parameter, then labels
    /// the difficulty buttons. Any missing sheet or list returns early and leaves the previous list
    /// untouched.
    /// </summary>
    void ShowThreeBtnsUI()
    {
        if (null == m_CurrentActivitySheet || null == m_DifficultiesBtns)
        {
            return;
        }
        string sheetName = m_CurrentActivitySheet.GetCounterParam();

        BellaZo.DgShareTimeSheet tsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDgShareTimeSheet(sheetName);
        if (tsheet == null)
        {
            return;
        }
        BellaZo.DfnDgWithDifficulty[] dungeonDifficultyArray = tsheet.DungeonList;
        if (dungeonDifficultyArray == null)
        {
            return;
        }

        // Caps the work at the number of buttons. For example, five dungeons and four buttons read
        // only the first four.
        int length = Mathf.Min(dungeonDifficultyArray.Length, m_DifficultiesBtns.Count);

        if (m_OpenLevelList == null)
        {
            m_OpenLevelList = new List<int>();
        }
        m_OpenLevelList.Clear();
        for (int i = 0; i < length; i++)
        {
            if (dungeonDifficultyArray[i] == null)
            {
                continue;
            }

            BellaZo.DungeonSheet dungeonSheet = T3GameClient.Singleton<SheetManager>.Instance.GetDungeonSheet(dungeonDifficultyArray[i].DungeonName);
            if (dungeonSheet == null)
            {
                continue;
            }
            int levelVaule = dungeonSheet.LevelValue;
            m_OpenLevelList.Add(levelVaule);
        }

        SetDifBtnsLabelValue(m_OpenLevelList);
    }

    /// <summary>
    /// Two loops share position. The first labels and shows one button per level value, and the
    /// second hides every button left over. For example, levels [20, 35] with four buttons and
    /// player level 30 show button 0 in the main title color and button 1 in red, and hide buttons
    /// 2 and 3.
    /// </summary>
    void SetDifBtnsLabelValue(List<int> levelValues)
    {
        if (null == m_DifficultiesBtns || null == m_DifficultiesLabels || null == levelValues)
        {
            return;
        }
        T3GameClient.UserEntity player = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
        {
            return;
        }
        int userLevel = player.GetLevelValue();
        bool canEnter = false;

        int position = 0;
        for (; position < levelValues.Count; position++)
        {
            // A missing button or label is skipped but still uses up its position, so the level
            // values keep their places.
            if (position >= m_DifficultiesBtns.Count
                || null == m_DifficultiesBtns[position]
                || position >= m_DifficultiesLabels.Count
                || null == m_DifficultiesLabels[position])
            {
                continue;
            }
            canEnter = userLevel >= levelValues[position] ? true : false;
            m_DifficultiesLabels[position].color = canEnter ? PkgSetting.MainTitle : Color.red;
            m_DifficultiesLabels[position].text = (string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("needLevel"), levelValues[position]));
            m_DifficultiesBtns[position].gameObject.SetActive(true);
        }
        for (; position < m_DifficultiesBtns.Count; position++)
        {
            if (null == m_DifficultiesBtns[position])
            {
                continue;
            }
            m_DifficultiesBtns[position].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Collects reward item names and puts them into the award slots. Dungeon activities with a
    /// difficulty read the dungeon sheet's reward list; other activities copy the entry sheet's
    /// award names.
    /// </summary>
    void FlushAward(BellaZo.ActivityEntrySheet entrySheet, int difIndex)
    {
        if (null == m_AwardItems || null == entrySheet)
        {
            return;
        }
        List<string> awardSheetNames = new List<string>();
        if (entrySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Dungeon && difIndex != -1)
        {
            BellaZo.DgShareTimeSheet dgShareTimeSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDgShareTimeSheet(entrySheet.GetCounterParam());

            if (null != dgShareTimeSheet && null != dgShareTimeSheet.DungeonList
                 && difIndex < dgShareTimeSheet.DungeonList.Length
                 && null != dgShareTimeSheet.DungeonList[difIndex]
                 )
            {
                BellaZo.DungeonSheet dgSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDungeonSheet(dgShareTimeSheet.DungeonList[difIndex].DungeonName);

                if (null != dgSheet)
                {
                    awardSheetNames = dgSheet.mRewardShowItemsSheetName;
                }
            }
        }
        else if (null != entrySheet.GetAwardSheetNames())
        {
            for (int i = 0; i < entrySheet.GetAwardSheetNames().Length; ++i)
            {
                awardSheetNames.Add(entrySheet.GetAwardSheetNames()[i]);
            }
        }

        // index carries on into the hiding loop. For example, two names and three slots fill slots
        // 0 and 1 and hide slot 2. An empty name leaves its slot unchanged.
        int index = 0;
        if (null != awardSheetNames)
        {
            for (int length = Mathf.Min(awardSheetNames.Count, m_AwardItems.Count); index < length; ++index)
            {
                if (string.IsNullOrEmpty(awardSheetNames[index]))
                    continue;

                BellaZo.ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(awardSheetNames[index]);

                if (null != m_AwardItems[index])
                {
                    m_AwardItems[index].gameObject.SetActive(true);
                    m_AwardItems[index].SetSheet(itemSheet);
                }
            }
        }
        for (; index < m_AwardItems.Count; ++index)
        {
            if (null == m_AwardItems[index])
            {
                continue;
            }
            m_AwardItems[index].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the match, single-button and create-team labels from the booking state. It returns
    /// early unless both match labels and the sheet are present. While matching, the labels read as
    /// cancel and the friend button is visible; otherwise the labels read as join and the friend
    /// button is hidden.
    /// </summary>
    void FlushMatchingBtn(ClientEvent eve)
    {
        if (m_MatchingLabel == null || m_CurrentActivitySheet == null || m_OneBtnMatchingLabel == null)
        {
            return;
        }

        if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().IsMatching(m_CurSelDungeonSheetID, (T3GameClient.ECounterType)m_CurrentActivitySheet.GetCounterType()) || GetInMathcingTeam())
        {
            m_MatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
            m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_cancel");

                if (null != m_CreateTeamAcitveBtnLabel)
                {
                    m_CreateTeamAcitveBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
                }
           
            
            if (null != mBtnFriend1)
            {
                mBtnFriend1.gameObject.SetActive(true);
            }
        }
        else
        {
            // Multi-match-room activities show the activity_Team text on the match button. Other
            // activities get join texts, and the single button's text depends on the join
            // parameter.
            bool teamForMatching = T3GameClient.Singleton<ActivityManager>.GetInstance().IsMultiMatchRoomAct((uint)m_CurrentActivitySheet.GetCounterType(), 0);
            if (teamForMatching)
            {
                m_MatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_Team");
            }
            else
            {            
                    if (null != m_CreateTeamAcitveBtnLabel)
                    {
                        m_CreateTeamAcitveBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_join");
                    }
                
                m_MatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_join");
                // For a join parameter with three or more colon-separated fields, the field at
                // J_Params is compared with the number of EBPI_TeamEntry written as text. A match
                // shows DungeonEntry; anything else shows BeginApply.
                string[] joinParams = m_CurrentActivitySheet.GetJoinParam().Split(':');
                if (joinParams != null && joinParams.Length > 2)
                {
                    if (joinParams[(int)(ActivityManager.EJoinParam_Index.J_Params)] == ((int)ActivityManager.EBookParamIndex.EBPI_TeamEntry).ToString())
                    {
                        m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DungeonEntry");
                    }
                    else
                    {
                        m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BeginApply");
                    }
                }
                else
                {
                    m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BeginApply");
                }
            }
            if (null != mBtnFriend1)
            {
                mBtnFriend1.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// An item being added can change the held count, so the cost block and m_CostEnough are
    /// refreshed.
    /// </summary>
    private void FlushCostUI(ClientEvent eve)
    {
        ShowActCostInfo();
    }


    //匹配更替时，发送查询消息；
    private void SendMathchingList(ClientEvent eve)
    {
        SendActivityTeamList(m_DifficultyIndex);
    }

    //响应活动队伍列表；
    private void OnActivityTeamResponse(ClientEvent eve)
    {
        if (null == m_TeamList)
        {
            return;
        }
        if (null == teamInfo || null == teamInfo.mActivityTeamInfoList || teamInfo.mActivityTeamInfoList.Count <= 0)
        {
            teamInfo = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo;

            if (teamInfo.m_ActParam != m_CounterId || teamInfo.m_ActType != m_CounterType || null == teamInfo.mActivityTeamInfoList)
            {
                return;
            }
            // Rebuilds with one MulTeamItem row per team, and shows the placeholder when the count
            // is zero.
            m_TeamList.Clear();
            SetNoneTeamGoView(teamInfo.mActivityTeamInfoList.Count == 0 ? true : false);
            m_TeamList.AddItem<MulTeamItem>(teamInfo.mActivityTeamInfoList.Count);
            if (m_CurItemInfo == null)
            {
                m_TeamList.MoveTo(0, true);
                m_TeamList.SetSelectByIndex(0);
            }
            else
            {
                for (int i = 0; i < teamInfo.mActivityTeamInfoList.Count; i++)
                {
                    if (null == teamInfo.mActivityTeamInfoList[i])
                    {
                        continue;
                    }
                    // Selects the row of the remembered team's leader and returns early, so
                    // FlushMatchingBtn at the end is skipped on this path.
                    if (teamInfo.mActivityTeamInfoList[i].leader_full_id == m_CurItemInfo.leader_full_id)
                    {
                        m_TeamList.MoveTo(i, true);
                        m_TeamList.SetSelectByIndex(i);

                        m_InTeamList = true;
                        return;
                    }
                }
                if (!m_InTeamList)
                {
                    m_TeamList.MoveTo(0, true);
                    m_TeamList.SetSelectByIndex(0);
                }
            }
        }
        else
        {

            // Takes a fresh snapshot and shows the placeholder when it is null or empty.
            teamInfo = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo;

            SetNoneTeamGoView((teamInfo == null || teamInfo.mActivityTeamInfoList == null || teamInfo.mActivityTeamInfoList.Count == 0) ? true : false);
            if ( T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo != null &&   T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList != null)
            {
                if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList.Count > m_TeamList.GetChildInstanceCount())
                {
                    int size = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList.Count - m_TeamList.GetChildInstanceCount();

                    m_TeamList.AddItem<MulTeamItem>(size);
                    m_TeamList.ChangeAllItem();
                }
                else if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo != null
                    && T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList != null
                    && T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList.Count < m_TeamList.GetChildInstanceCount())
                {
                    int maxIndex = m_TeamList.GetChildInstanceCount();
                    int minIndex = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList.Count;
                    // Removes surplus rows from the end downward so that indexes not yet removed
                    // stay valid. For example, five rows and three teams remove rows 4 and 3.
                    for (int i = maxIndex - 1; i >= minIndex; --i)
                    {
                        m_TeamList.RemoveItem(i);
                    }
                    m_TeamList.ChangeAllItem();
                }
                else
                {

                    m_TeamList.ChangeAllItem();
                }
            }
           

        }
        FlushMatchingBtn(null);

    }


    /// <summary>
    /// Scans the snapshot for a team whose leader_full_id equals TeamManager.getLeaderId and sets
    /// m_InTeamList when it finds one.
    /// </summary>
    bool GetInMathcingTeam()
    {
        T3GameClient.TeamManager.ActivityTeamInfo ti = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo;

        if (null == ti || null == ti.mActivityTeamInfoList || ti.mActivityTeamInfoList.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < ti.mActivityTeamInfoList.Count; ++i)
        {
            if (null == ti.mActivityTeamInfoList[i])
            {
                continue;
            }
            if (ti.mActivityTeamInfoList[i].leader_full_id == T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().getLeaderId())
            {
                m_InTeamList = true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows or hides the empty-list placeholder. When shown, guild activities get the
    /// CreateTeamNotice text and all others get the AutoMatch text.
    /// </summary>
    void SetNoneTeamGoView(bool boo)
    {
        if (null == m_NoneTeamGo)
        {
            return;
        }
        m_NoneTeamGo.SetActive(boo);
        if (boo && null != m_TeamNoticeLabel)
        {
            if (null != m_CurrentActivitySheet && m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.ECT_Guild)
                m_TeamNoticeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CreateTeamNotice");
            else
                m_TeamNoticeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AutoMatch");
        }

    }

    /// <summary>
    /// Responds to GERequestActTeamList by sending a request for the current difficulty.
    /// </summary>
    void OnRequestActTeamList(ClientEvent eve)
    {
        SendActivityTeamList(m_DifficultyIndex);
    }
}
