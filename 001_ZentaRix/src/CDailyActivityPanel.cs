/*
 * Runs the daily activity window: Awake caches widgets and hides the template objects, and OnShow
 * reads the open parameters (tab type, item, rollback flag), builds the tab column and the
 * liveness reward boxes, then marks tabs with matching activities. Tab clicks and client events
 * rebuild the list for the current tab type through ShowDailyActivity, which also refreshes the
 * static matching dictionary for that tab. GetRollbackdata writes the same three-string list that
 * GetTabIndexFromParam reads, so a restored panel reopens on its tab and item without reopening
 * the matching popups. Event handlers are added on show and removed on close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using BellaZo;
using GameClient = T3GameClient;
using Common;
using System.Text;

///活动panel
class CDailyActivityPanel : GameUIPanelBase
{
    const int BoxMax = 4;

    UIListView mListViewActivities = null;

    UISlider m_ActiveSlider = null;

    /// 每日活跃度宝箱控件
    private LivenessItemReward[] mRewardItemList;

    /// 活跃度宝箱的物体
    private GameObject m_LivenessRewardGo = null;
    /// <summary>
    /// Hidden template for the reward boxes; CreateLiveNessAward clones it once per reward entry
    /// and positions each clone along the bar.
    /// </summary>
    private GameObject m_LivenessRewardChildGo = null;
    /// 当前活跃度值
    UILabel m_CurActiveLabel = null;

    /// <summary>
    /// Public and static, so every instance shares it; ShowDailyActivity replaces it with the
    /// matching entries of the current tab type, keyed by item index.
    /// </summary>
    public static Dictionary<int, uint> m_MatchingDungeonList = new Dictionary<int, uint>();

    //刷新时间
    UIRichLabel m_RefreshTimeLabel = null;
    GameObject m_TabParentGo;
    /// <summary>
    /// Hidden template tab that FlushTabInfo clones; its local position, stored in m_TabParentPos,
    /// is where the first tab goes.
    /// </summary>
    GameObject m_TabChildGo;

    GameObject m_NoActListGo = null;
    /// <summary>
    /// Pixel width of the bar's Foreground sprite, used with m_LivenessBarForLeft to place each
    /// reward box along the bar.
    /// </summary>
    private float m_LivenessBarForLength = 0.0f;
    private float m_LivenessBarForLeft = 0.0f;

    /// <summary>
    /// Tracks whether the handlers are registered, so SetEventListen never adds or removes them
    /// twice.
    /// </summary>
    private bool mEveListen = false;

    /// tab父节点的坐标
    Vector3 m_TabParentPos;

    private List<ExUITab> m_Tabs = new List<ExUITab>();
    /// <summary>
    /// Kept index-aligned with m_Tabs: each created tab adds one entry here, and that entry is null
    /// when the tab has no Redpoint child.
    /// </summary>
    private List<GameObject> m_RedPointGos = new List<GameObject>();

    private int m_CurTabType = 0;

    private StringBuilderEx str = new StringBuilderEx(32);

    /// <summary>
    /// Item to scroll to on the next list build; -1 means none, and ShowDailyActivity resets it to
    /// -1 after one use.
    /// </summary>
    private int m_InitItemIndex = -1;

    /// <summary>
    /// True from OnShow until the first FlushActivityList, so the first list build after opening
    /// keeps the requested item index.
    /// </summary>
    private bool m_IsOnShow = false;
    /// <summary>
    /// Set from the third open parameter; when true, ShowRedPoint does not scroll to or pop up
    /// matching activities.
    /// </summary>
    private bool m_IsRollBack = false;

    void Awake()
    {
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        
        GameObject objList = ObjectCommon.GetChild(obj, "list/ListView", false);
        if (objList != null)
        {
            mListViewActivities = objList.GetComponent<UIListView>();
        }
        
        m_ActiveSlider = ObjectCommon.GetChildComponent<UISlider>(obj, "liveness/bar");
        UILabel lbActive = ObjectCommon.GetChildUILabel(obj, "l2");
        if (lbActive != null)
        {
            lbActive.text = string.Empty;
        }

        if (m_ActiveSlider != null)
        {
            UISprite sp = ObjectCommon.GetChildUISprite(m_ActiveSlider.gameObject, "Background");
            sp = ObjectCommon.GetChildUISprite(m_ActiveSlider.gameObject, "Foreground");
            if (sp != null)
            {
                // Width of the filled part of the bar at full value, the length that reward
                // positions are scaled against.
                m_LivenessBarForLength = sp.width;
            }
            m_LivenessBarForLeft = m_ActiveSlider.gameObject.transform.localPosition.x;
           
        }

        m_RefreshTimeLabel = ObjectCommon.GetChildUIRichLabel(obj, "rl1");
        m_CurActiveLabel = ObjectCommon.GetChildUILabel(obj, "l_nunmber");
        m_LivenessRewardGo = ObjectCommon.GetChild(obj, "liveness", false);
        if (m_LivenessRewardGo != null)
        {
            m_LivenessRewardChildGo = ObjectCommon.GetChild(m_LivenessRewardGo, "btn1", false);
            // Only a clone source, so the template itself stays hidden.
            NGUITools.SetActive(m_LivenessRewardChildGo, false);
        }

        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
        }

        m_TabParentGo = ObjectCommon.GetChild(gameObject, "rAnchor", false);
        if (m_TabParentGo != null)
        {
            m_TabChildGo = ObjectCommon.GetChild(m_TabParentGo, "Tab0", false);
            if (m_TabChildGo != null)
            {
                // The template is hidden; only clones made in FlushTabInfo are shown.
                m_TabChildGo.gameObject.SetActive(false);
                m_TabParentPos = m_TabChildGo.transform.localPosition;
            }
        }
        m_NoActListGo = ObjectCommon.GetChild(obj, "list/none", false);
        if (m_NoActListGo != null)
        {
            m_NoActListGo.SetActive(false);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Paired with SetEventListen(false) in OnClose; the guard inside makes repeated shows
        // harmless.
        SetEventListen(true);
        m_IsOnShow = true;
        // Must run before the manager fields below, because it may change m_CurTabType and
        // m_InitItemIndex.
        GetTabIndexFromParam(showParam);

        ActivityManager.GetInstance().m_OpenOtherUI = false;
        ActivityManager.GetInstance().m_InitActivityItemIndex = m_InitItemIndex;
        //设置刷新时间
        if (m_RefreshTimeLabel != null)
        {
            m_RefreshTimeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("activeFreshTime"), ActivityManager.GetInstance().m_ActivityRefreshTime);
        }

        FlushTabInfo();
        // Asks for reward state; the boxes are then drawn from the current manager data and
        // refreshed again by OnLivenessChange.
        ActivityManager.GetInstance().SendLivenessAwardInfo();

        CreateLiveNessAward();

        ShowRedPoint(m_CurTabType);
    }

    public override void OnClose()
    {
        if (mListViewActivities != null)
        {
            mListViewActivities.Clear();
        }
        // Cleared so the next open without parameters starts with auto-jumps allowed and no preset
        // item.
        m_IsRollBack = false;
        m_InitItemIndex = -1;
        
        SetEventListen(false);
    }

    public override void GetRollbackdata(ref object data)
    {
        List<string> list = new List<string>();
        list.Add(m_CurTabType.ToString());
        list.Add(m_InitItemIndex.ToString());
        // The "1" is read back by GetTabIndexFromParam as the rollback flag, which stops
        // ShowRedPoint from reopening matching popups.
        list.Add("1");

        data = list;
        base.GetRollbackdata(ref data);
    }

    public override void OnRemove()
    {
        mListViewActivities = null;
        m_ActiveSlider = null;
        if (str != null)
        {
            str.Length = 0;
        }
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GESendAchieve, OnLivenessChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELevelChanged, OnActivityListChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEActiveStateChange, OnActiveStateChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMacth, FlushRedPoint);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GESendAchieve, OnLivenessChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELevelChanged, OnActivityListChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEActiveStateChange, OnActiveStateChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMacth, FlushRedPoint);
        }

        mEveListen = bListen;
    }

    void OnClickCloseBtn()
    {
        // The two popups ShowRedPoint can open are closed before the panel itself.
        GameUIManager.instance.CloseWindowToRollback("activity_tips_panel");
        GameUIManager.instance.CloseWindowToRollback("activity_multips_panel");
        GameUIManager.instance.CloseWindowToRollback("activity_panel");
    }

    void OnClickTabClick(ExUIWidget sender)
    {
        if (sender == null)
        {
            return;
        }
        // sender.data holds the tab's list index, set in FlushTabInfo, and is turned into an
        // activity type here.
        int tabType = ActivityManager.GetInstance().GetActivityTypeByIndex(sender.data);
        FlushActivityList(tabType);
    }

    
    private void FlushActivityList(int tabType)
    {
        m_CurTabType = tabType;
        ActivityManager.GetInstance().m_CurActivityTabType = tabType;

        // Any call after the first one following OnShow clears the manager's start index, so
        // switching tabs does not jump to the item asked for on open.
        if (!m_IsOnShow)
        {
            ActivityManager.GetInstance().m_InitActivityItemIndex = -1;
        }
        m_IsOnShow = false;

        ShowDailyActivity();
    }

	//无活动时
	bool NotOpenHandle()
	{
		//无法开放的活动默认显示活动类型和活动item判断
		if (m_Tabs != null && ActivityManager.GetInstance().m_DefaultType < m_Tabs.Count && m_Tabs[ActivityManager.GetInstance().m_DefaultType] != null)
		{
			// Highlights the manager's default tab so some tab looks selected even though nothing
			// can be shown.
			m_Tabs[ActivityManager.GetInstance().m_DefaultType].pressed = true;
		}

		MessageCodeMgr.GetInstance().ShowMessage("SELECT_ACTIVITY_NONE");
		return false;
	}

    void GetTabIndexFromParam(object param)
    {
        List<string> data = param as List<string>;
        if (data == null)
        {
            return;
        }
        if (data.Count > 0)
        {
            // int.TryParse sets the out value to 0 on failure, so a non-numeric tab entry selects
            // tab type 0.
            int.TryParse(data[0], out m_CurTabType);
        }
        if (data.Count > 1)
        {
            // The second entry may be either an activity sheet name or a plain item index; a
            // failed sheet lookup falls back to parsing it as an index.
            ActivityEntrySheet entrySheet = SheetManager.GetInstance().GetActivityEntrySheet(data[1]);
            if (entrySheet == null)
            {
                // A string that is neither a sheet name nor a number yields index 0, not -1, so
                // the matching-activity lookup below is skipped.
                int.TryParse(data[1], out m_InitItemIndex);
            }
            else
            {
                GetUnOpenActiveIndex(entrySheet, data[1]);
            }
        }
        if (data.Count > 2)
        {
            int value = 0;
            int.TryParse(data[2], out value);
            m_IsRollBack = value == 1 ? true : false;
        }

        if (m_InitItemIndex == -1)
        {
            // Without a requested item, the manager may supply both the tab type and the item of
            // an activity that is currently matching.
            ActivityManager.GetInstance().GetCurMatchingActivity(ref m_CurTabType, ref m_InitItemIndex);
        }
    }

    void GetUnOpenActiveIndex(ActivityEntrySheet entrySheet, string paramOne)
    {
        if (entrySheet == null)
        {
            return;
        }
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }
        int openLevel = ActivityManager.GetInstance().GetActiveOpenLevel(entrySheet.sheetID.ID);
        // An activity the player's level cannot open yet is looked for under tab type 4; if it is
        // not found there, tab and item stay as they were.
        if (openLevel > user.GetLevelValue())
        {
            int index = ActivityManager.GetInstance().GetActivityIndex(4, paramOne);
            if (index != -1)
            {
                m_CurTabType = 4;
                m_InitItemIndex = index;
            }
        }
        else
        {
            m_InitItemIndex = ActivityManager.GetInstance().GetActivityItemIndexBySheetName(paramOne, m_CurTabType);
        }
    }

    /// <summary>
    /// Reuses tabs that already exist and only clones new ones when the configured tab list is
    /// longer than m_Tabs, then relabels and rebinds each tab.
    /// </summary>
    void FlushTabInfo()
    {
        if (m_Tabs == null)
        {
            return;
        }
        List<ActivityTabConf> tabList = ActivityManager.GetInstance().m_TabConfList;
        if (tabList == null)
        {
            return;
        }

        int noOperTypeIndex = ActivityManager.GetInstance().m_NoListType;
        for (int i = 0; i < tabList.Count; i++)
        {
            if (tabList[i] == null)
            {
                continue;
            }

            //生成新的Tab
            if (i >= m_Tabs.Count)
            {
                GameObject tabItem = NGUITools.AddChild(m_TabParentGo, m_TabChildGo);
                if (tabItem == null)
                {
                    continue;
                }
                // Tabs stack downward 84 units apart: with a template at y = 200, tab 2 goes to y
                // = 200 - 168 = 32.
                tabItem.transform.localPosition = new Vector3(m_TabParentPos.x, m_TabParentPos.y - 84 * i, m_TabParentPos.z);
                tabItem.name = "item" + i;
                if (m_Tabs != null)
                {
                    m_Tabs.Add(tabItem.GetComponent<ExUITab>());
                }
                GameObject go = ObjectCommon.GetChild(tabItem, "Redpoint", false);
                if (go != null)
                {
                    go.SetActive(false);
                }
                if (m_RedPointGos != null)
                {
                    m_RedPointGos.Add(go);
                }
            }

            if (m_Tabs[i] == null)
            {
                continue;
            }
            m_Tabs[i].data = i;
            m_Tabs[i].OnClickHandler = OnClickTabClick;
            m_Tabs[i].gameObject.SetActive(true);
            // Only the tab whose configured type equals m_CurTabType is pressed here.
            if (tabList[i].m_ActivityType == m_CurTabType)
            {
                m_Tabs[i].pressed = true;
            }

            if (m_Tabs[i].label != null)
            {
                m_Tabs[i].label.text = tabList[i].m_TabName;
            }
        }

        for (int i = 0; i < tabList.Count; i++)
        {
            // Only the tab at the manager's m_NoListType index is checked; if its activity list is
            // empty, NotOpenHandle selects the default tab and shows the no-activity message.
            if (noOperTypeIndex != i)
            {
                continue;
            }
            int tabType = ActivityManager.GetInstance().GetActivityTypeByIndex(i);
            List<ActiveItemConf> activiryList = ActivityManager.GetInstance().GetActivityListByType(tabType);
            if (activiryList == null || activiryList.Count == 0)
            {
                NotOpenHandle();
            }
        }
    }

    /// <summary>
    /// Lights each tab's red point when the manager's matching map has its activity type, then for
    /// the tab of the given type scrolls to each matching item and opens the popup for it.
    /// </summary>
    private void ShowRedPoint(int tabType)
    {
        if (m_RedPointGos == null)
        {
            return;
        }
        Dictionary<int, Dictionary<int, uint>> matchActivityList = ActivityManager.GetInstance().GetMatchActivityIndex();

        if (matchActivityList == null)
        {
            return;
        }
        List<ActivityTabConf> tabList = ActivityManager.GetInstance().m_TabConfList;
        if (tabList == null)
        {
            return;
        }

        int matchType = -1;
        List<ActiveItemConf> matchActiveList = null;

        for (int i = 0; i < tabList.Count; i++)
        {
            if (tabList[i] == null || i >= m_RedPointGos.Count || m_RedPointGos[i] == null)
            {
                continue;
            }
            // The outer map is keyed by activity type, the inner one by item index within that
            // type's list.
            m_RedPointGos[i].SetActive(matchActivityList.ContainsKey(tabList[i].m_ActivityType));
            if (tabType == tabList[i].m_ActivityType)
            {
                matchType = tabList[i].m_ActivityType;
                matchActiveList = tabList[i].m_ActivityItemList;
            }
        }
        /// 按顺序定位到匹配中的item
        if (matchActiveList == null || m_IsRollBack || ActivityManager.GetInstance().m_OpenOtherUI)
        {
            return;
        }

        Dictionary<int, uint> tempMatchList = null;

        if (matchActivityList.ContainsKey(matchType))
        {
            tempMatchList = matchActivityList[matchType];
        }
        if (tempMatchList == null)
        {
            return;
        }

        for (int i = 0; i < matchActiveList.Count; i++)
        {
            if (matchActiveList[i] == null)
            {
                continue;
            }

            // 强制引导通过七天乐id触发进来时直接跳转到匹配中的活动，匹配动画
            if (tempMatchList.ContainsKey(i))
            {
                // 拿到匹配中的活动了
                mListViewActivities.MoveTo(i, true);

                ActivityEntrySheet entryInfo = SheetManager.GetInstance().GetActivityEntrySheet(matchActiveList[i].m_AcItem.m_ActSheetName);
                if (entryInfo != null)
                {
                    // Activities with one button open the simple tips panel with the sheet name;
                    // the rest open the multi panel, which also gets the matched value as a
                    // string.
                    if (entryInfo.GetBtnNum() == 1u)
                    {
                        GameUIManager.instance.ShowWindow("activity_tips_panel", true, matchActiveList[i].m_AcItem.m_ActSheetName);
                    }
                    else
                    {
                        List<string> list = new List<string>();
                        list.Add(matchActiveList[i].m_AcItem.m_ActSheetName);
                        list.Add(tempMatchList[i].ToString());
                        GameUIManager.instance.ShowWindow("activity_multips_panel", true, list);
                    }
                }
            }
        }
    }

    void OnLivenessChange(ClientEvent eve)
    {
        // Reward boxes and the bar are redrawn from the manager's current totals.
        OnShowLiveness();
    }

    void OnActivityListChange(ClientEvent eve)
    {
        ActivityManager.GetInstance().ActivityListChange();
    }

    void OnActiveStateChange(ClientEvent eve)
    {
        ShowDailyActivity();
    }

    void FlushRedPoint(ClientEvent eve)
    {
        ShowDailyActivity();
        ShowRedPoint(m_CurTabType);
    }

    void ShowDailyActivity()
    {
        if (m_MatchingDungeonList == null)
        {
            m_MatchingDungeonList = new Dictionary<int, uint>();
        }

        // The map is rebuilt on every call, so a tab type with no matches leaves it empty.
        m_MatchingDungeonList = new Dictionary<int, uint>();
        Dictionary<int, Dictionary<int, uint>> matchActivityList = ActivityManager.GetInstance().GetMatchActivityIndex();

        if (matchActivityList != null && matchActivityList.ContainsKey(m_CurTabType))
        {
            // This points at the manager's own inner dictionary rather than copying it. The reset
            // above replaces the reference instead of emptying it, so the manager's data is kept.
            m_MatchingDungeonList = matchActivityList[m_CurTabType];
        }

        if (mListViewActivities == null)
        {
            return;
        }

        List<ActiveItemConf> activityList = ActivityManager.GetInstance().GetActivityListByType(m_CurTabType);
        if (activityList == null)
        {
            return;
        }

        if(m_NoActListGo != null)
        {
            // The "none" placeholder shows only when the current tab type has zero activities.
            m_NoActListGo.SetActive(activityList.Count == 0 ? true:false);
        }
        mListViewActivities.Clear();
        // Items are created by count; the per-item content is not set by this method.
        mListViewActivities.AddItem<LivenessItem>(activityList.Count, false);
        // Scrolls to the requested item once; resetting it to -1 below keeps later refreshes from
        // events from jumping back.
        mListViewActivities.MoveTo(m_InitItemIndex, true);
        m_InitItemIndex = -1;
        mListViewActivities.SetSelectByIndex(-1);
    }

    void OnShowLiveness()
    {
        if (mRewardItemList == null)
            return;

        for (int i = 0; i < mRewardItemList.Length; i++)
        {
            if (mRewardItemList[i] != null)
            {
                mRewardItemList[i].Flush();
            }
        }

        int curActive = ActivityManager.GetInstance().CurAllLiveness;
        int maxActive = ActivityManager.GetInstance().MaxAllLiveness;

        if (m_CurActiveLabel != null && str != null)
        {
            str.Length = 0;
            str.AppendFormat("{0}/{1}", curActive, maxActive);
            m_CurActiveLabel.text = str.ToString();
        }

        // With max 0 the slider keeps its old value; with current 30 and max 120 it is set to
        // 0.25.
        if (maxActive != 0 && m_ActiveSlider != null)
        {
            m_ActiveSlider.value = (float)curActive / (float)maxActive;
        }
    }

    private void CreateLiveNessAward()
    {
        List<ActivitiesReward> activeReward = ActivityManager.GetInstance().m_ActivitiesRewardList;
        if (activeReward == null || m_LivenessRewardGo == null)
        {
            return;
        }
        // The array is sized once, from the first reward list seen; later calls only fill empty
        // slots, so existing boxes are not cloned again.
        if (mRewardItemList == null)
        {
            mRewardItemList = new LivenessItemReward[activeReward.Count];
        }

        for (int i = 0; i < activeReward.Count; i++)
        {
            if (activeReward[i] == null || i >= mRewardItemList.Length || mRewardItemList[i] != null)
            {
                continue;
            }
            GameObject newGo = NGUITools.AddChild(m_LivenessRewardGo, m_LivenessRewardChildGo);

            if (newGo == null)
            {
                return;
            }
            // mLiveness * 0.01 is scaled back by MaxAllLiveness * 0.01 in CacularLinePos, so the
            // 0.01 factors cancel.
            newGo.transform.localPosition = CacularLinePos(activeReward[i].mLiveness * 0.01f);
            newGo.name = "award" + i;
            mRewardItemList[i] = new LivenessItemReward();
            mRewardItemList[i].Init(newGo, i, activeReward[i]);
            newGo.SetActive(true);
            
        }
        OnShowLiveness();
    }

    private Vector3 CacularLinePos(float line)
    {
        if (m_ActiveSlider == null || m_LivenessRewardChildGo == null)
        {
            return Vector3.zero;
        }

        // Fraction of the bar width: width 600, max liveness 100 and a reward at 50 give 600 * 0.5
        // / 1 = 300, then the slider's left x is added.
        float xPos = m_LivenessBarForLength * line / (ActivityManager.GetInstance().MaxAllLiveness * 0.01f);
        // The y comes from the template, so every reward box sits on one row.
        Vector3 pos = new Vector3(xPos + m_LivenessBarForLeft, m_LivenessRewardChildGo.transform.localPosition.y); 
        return pos;
    }

    /// 主界面项活动图标定位
    public GameObject GetActivityGoByActSheetName(string actSheetName, ref bool isSkip)
    {
        isSkip = false;
        if (string.IsNullOrEmpty(actSheetName))
        {
            return null;
        }
        int tabIndex = -1;
        int itemIndex = -1;
        ActivityManager.GetInstance().GetActivityTabIndex(ref tabIndex,ref itemIndex, actSheetName);
        if (tabIndex == -1 || itemIndex == -1)
        {
            return null;
        }

        if (mListViewActivities == null || mListViewActivities.dataCount == 0)
        {
            DebugLog.Log("活动列表还未创建");
            return null;
        }
        // Set once the list exists and the item is scrolled to, even if no item instance comes
        // back below.
        isSkip = true;
        mListViewActivities.MoveTo(itemIndex, true);
        LivenessItem instance = mListViewActivities.GetInstance<LivenessItem>(itemIndex);
        if (instance == null)
        {
            return null;
        }

        return instance.gameObject;
    }

}
