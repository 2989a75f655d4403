/*
 * Runs a rank panel: the left tabs come from the first entry of
 * RankNewManager.RankSetting.RankItemList, and the second-level list shows the selected tab's
 * RankTypeList. A right-hand list shows rank rows, along with the player's own rank and reward
 * labels. Selection state lives on the RankNewManager singleton, not in the panel:
 * mTabSelectIndex, mSelectIndex, mRankScopeType and mRankRankType. Awake finds the widgets and
 * builds the left tabs. OnShow restores or resets the selection, rebuilds the child list through
 * ResetAllRedDot, and starts listening for GEFlushPlayerInfo. That event carries a scope and a
 * rank type, which PlushRightList uses to fill the right side. OnClose stops the listening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using static T3GameClient.RankClassify;

/// <summary>
/// Reads its configuration only from RankItemList[0], so any later entries of RankItemList have no
/// effect on this panel.
/// </summary>
class UIRankPanelDev : GameUIPanelBase
{
    // Tiltle Item Template object.
    GameObject mTitleTemp = null;
    // Tiltle Item Parent.
    UIListView mTitleChildListView = null;
    UIListView mRightListView = null;
    /// <summary>
    /// True while OnReceiveRankChanged is registered with ClientEventManager, so that
    /// SetEventListen adds or removes the handler at most once per state change.
    /// </summary>
    bool mEveListen = false;
    // 排行冠军领取按钮
    UIButton mRewardBtn = null;
    // 领取按钮红点
    GameObject m_RewardBtnRedObj = null;
    // 关闭按钮
    UIButton mCloseBtn = null;
    // 标题显示.
    UILabel m_TitleName = null;
    /// <summary>
    /// Container for the own-rank labels l5 (the rank value) and l4 (the rank caption);
    /// PlushRightList hides it when there is no own-rank info.
    /// </summary>
    GameObject m_RankNumObj = null;
    /// <summary>
    /// Reward area holding the claim button and the tips label l6; PlushRightList returns early if
    /// this or m_RankNumObj was not found.
    /// </summary>
    GameObject m_AwadeObj = null;
    UILabel m_RankName = null;
    UILabel m_TopLabelOne = null;
    UILabel m_TopLabelTwo = null;
    UILabel m_TopLabelThree = null;
    // 国家分页
    ExUITab m_CampTab = null;
    // 世界分页
    ExUITab m_WorldTab = null;
    // 我的排名
    UILabel mMyRankingLabel = null;
    // 达成排行榜tips
    UILabel mMyRankingTipsLabel = null;
    // 左标签按钮列表
    private ExUITab[] m_LeftTabs;
    // 没有可以显示的排名信息时显示
    private GameObject m_NoneRankInfoObj;
    // 国家红点
    private GameObject m_CampTabRedObj;
    // 世界红点
    private GameObject m_WorldTabRedObj;

    /// <summary>
    /// Each child is looked up by a fixed path under the panel, and most lookups are null-checked
    /// before use. Awake ends by building the left tabs, so m_LeftTabs is ready before OnShow
    /// selects one.
    /// </summary>
    void Awake()
    {
        // UI标题项目模板
        GameObject l_Anchor = ObjectCommon.GetChild(gameObject, "rAnchor/list");
        if (l_Anchor != null)
        {
            mTitleTemp = ObjectCommon.GetChild(l_Anchor, "Tab0");
            // The template stays hidden; UpdateTitleList activates each clone it makes from it, so
            // only the clones are visible.
            mTitleTemp.SetActive(false);
        }

        GameObject l_WindowGameobject = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (l_WindowGameobject != null)
        {
            GameObject l_TitleChildGameobject = ObjectCommon.GetChild(l_WindowGameobject, "listview1/ListView");
            if (l_TitleChildGameobject != null)
            {
                mTitleChildListView = l_TitleChildGameobject.GetComponent<UIListView>();
            }

            GameObject l_RrightGameobject = ObjectCommon.GetChild(l_WindowGameobject, "listview2/ListView");
            if (l_RrightGameobject != null)
            {
                mRightListView = l_RrightGameobject.GetComponent<UIListView>();
            }

            GameObject topLabelOneObj = ObjectCommon.GetChild(l_WindowGameobject, "right/l1");
            if (topLabelOneObj != null)
            {
                m_TopLabelOne = topLabelOneObj.GetComponent<UILabel>();
            }

            GameObject topLabelTwoObj = ObjectCommon.GetChild(l_WindowGameobject, "right/l2");
            if (topLabelTwoObj != null)
            {
                m_TopLabelTwo = topLabelTwoObj.GetComponent<UILabel>();
            }

            GameObject topLabelThreeObj = ObjectCommon.GetChild(l_WindowGameobject, "right/l3");
            if (topLabelThreeObj != null)
            {
                m_TopLabelThree = topLabelThreeObj.GetComponent<UILabel>();
            }

            m_NoneRankInfoObj = ObjectCommon.GetChild(l_WindowGameobject, "right/none");
            if (m_NoneRankInfoObj != null)
            {
                m_NoneRankInfoObj.gameObject.SetActive(false);
            }

            // Tab1 is the camp (country) scope and Tab0 the world scope; both handlers set
            // mRankScopeType and then rebuild the child list for the current tab.
            m_CampTab = ObjectCommon.GetChildExUITab(l_WindowGameobject, "right/Tab1");
            if (m_CampTab != null)
            {
                m_CampTab.OnClickHandler = OnCampTabClick;
            }

            m_WorldTab = ObjectCommon.GetChildExUITab(l_WindowGameobject, "right/Tab0");
            if (m_WorldTab != null)
            {
                m_WorldTab.OnClickHandler = OnWorldTabClick;
            }

            // These dots sit under the scope tabs and may be missing; every later use checks them
            // for null.
            m_CampTabRedObj = ObjectCommon.GetChild(l_WindowGameobject, "right/Tab1/dot");
            m_WorldTabRedObj = ObjectCommon.GetChild(l_WindowGameobject, "right/Tab0/dot");

            mRewardBtn = ObjectCommon.GetChildUIButton(l_WindowGameobject, "right/Awade/btn");
            if (mRewardBtn != null)
            {
                // EventDelegate.Set replaces whatever delegates onClick already holds, so running
                // Awake twice would not register the handler twice.
                EventDelegate.Set(mRewardBtn.onClick, OnRewardBtn);
            }

            m_RewardBtnRedObj = ObjectCommon.GetChild(l_WindowGameobject, "right/Awade/btn/dot");

            m_RankNumObj = ObjectCommon.GetChild(l_WindowGameobject, "right/RankNum");
            if (m_RankNumObj != null)
            {
                mMyRankingLabel = ObjectCommon.GetChildUILabel(m_RankNumObj, "l5");
                m_RankName = ObjectCommon.GetChildUILabel(m_RankNumObj, "l4");
            }

            m_AwadeObj = ObjectCommon.GetChild(l_WindowGameobject, "right/Awade");
            mMyRankingTipsLabel = ObjectCommon.GetChildUILabel(m_AwadeObj, "l6");
        }

        mCloseBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mCloseBtn != null)
        {
            EventDelegate.Set(mCloseBtn.onClick, OnCilckCloseBtn);
        }

        UpdateTitleList();
    }

    /// <summary>
    /// 有需要更新左侧列表的情况。
    /// </summary>
    public void UpdateTitleList()
    {
        // Each early return leaves m_LeftTabs null; OnShow, ResetAllRedDot and PlushTabsRedDot all
        // check for that before indexing.
        if (mTitleTemp == null)
        {
            return;
        }

        if (RankNewManager.RankSetting.RankItemList == null ||
            RankNewManager.RankSetting.RankItemList.Count <= 0)
        {
            return;
        }

        if (RankNewManager.RankSetting.RankItemList[0] == null ||
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList == null)
        {
            return;
        }

        RankType tmpType;
        // Number of top-level categories, which gives one left tab per RankClassifyList entry.
        int l_Count = RankNewManager.RankSetting.RankItemList[0].RankClassifyList.Count;
        if (l_Count == 0)
        {
            return;
        }

        // The array is indexed by category position; a slot stays null if the clone has no ExUITab
        // component.
        m_LeftTabs = new ExUITab[l_Count];
        for (int i = 0; i < l_Count; i++)
        {
            GameObject tmpItem = Instantiate(mTitleTemp) as GameObject;
            ExUITab tmpTab = tmpItem.GetComponent<ExUITab>();
            if (tmpTab == null)
            {
                continue;
            }

            // The index stored in data is read back in OnTitleBtnClick and becomes
            // mTabSelectIndex.
            tmpTab.data = i;
            tmpTab.OnClickHandler = OnTitleBtnClick;
            tmpTab.OnGetFuncOpenHandler = OnTitleFuncOpenHandler;
            tmpTab.pressed = false;
            tmpItem.SetActive(true);
            tmpItem.transform.parent = mTitleTemp.transform.parent;
            tmpItem.transform.localScale = Vector3.one;
            // Tabs are stacked downward 84 units apart from y = 246: for example, i = 2 gives 246
            // - 168 = 78, with z fixed at -1.
            tmpItem.transform.localPosition = new Vector3(0.0f, 246 + i * -84.0f, -1.0f);
            tmpType = RankNewManager.RankSetting.RankItemList[0].RankClassifyList[i];
            // The field is overwritten for every clone, so after the loop it refers to the label
            // of the last tab.
            m_TitleName = ObjectCommon.GetChildUILabel(tmpItem, "Label");
            // Name is used as a string-table key, not as display text.
            m_TitleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(tmpType.Name);
            m_LeftTabs[i] = tmpTab;
        }
    }

    /// <summary>
    /// Returns a string-table key, not display text; callers pass it through GetStaticStringVal.
    /// When the manager has no info for the type, the key is empty.
    /// </summary>
    private string GetTopLabelText(ZentaRix.ERankType rankType)
    {
        RankItemInfo info = Singleton<RankNewManager>.GetInstance().GetRankItemInfoByERankType(rankType);
        if (info == null)
        {
            return string.Empty;
        }

        return info.TopLabelTitle;
    }

    /// <summary>
    /// 根据排行榜标签类型和排行榜类型定位到某一个条目进行显示。
    /// </summary>
    public void InitRankTabTypeAndERankType(TRankTabType tabType, ZentaRix.ERankType eRankType)
    {
        // If the configuration is missing or empty, neither selection field on the manager is
        // written, and the previous selection remains.
        if (RankNewManager.RankSetting.RankItemList != null &&
            RankNewManager.RankSetting.RankItemList.Count > 0 &&
            RankNewManager.RankSetting.RankItemList[0] != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList.Count > 0)
        {
            // The tab type's numeric value is used directly as a position in RankClassifyList, so
            // enum value N selects the Nth category.
            int tabTypeInt = (int)tabType;
            // Stays 0 when no child Id matches eRankType, so the first child is selected by
            // default.
            int childType = 0;

            List<RankType> tabList = RankNewManager.RankSetting.RankItemList[0].RankClassifyList;
            if (tabList == null)
            {
                return;
            }

            RankType item = null;
            for (int i = 0, length = tabList.Count; i < length; i++)
            {
                item = tabList[i];
                // Example: tabType value 1 stops the outer loop at i = 1; if the third child's Id
                // equals (int)eRankType, then childType becomes 2.
                if (item != null && tabTypeInt == i)
                {
                    List<RankItemInfo> childList = item.RankTypeList;
                    if (childList == null)
                    {
                        // A category with no child list aborts the method without storing any
                        // selection.
                        return;
                    }

                    RankItemInfo child = null;
                    for (int j = 0, childLength = childList.Count; j < childLength; j++)
                    {
                        child = childList[j];
                        if (child == null)
                        {
                            continue;
                        }

                        // 找到指定的映射.
                        if (child.Id == (int)eRankType)
                        {
                            childType = j;
                            break;
                        }
                    }

                    break;
                }
            }

            // Stored even if tabTypeInt lies beyond the tab list; later readers bounds-check it
            // (OnShow against m_LeftTabs, PlushTitleChildList against the category count).
            Singleton<RankNewManager>.GetInstance().mTabSelectIndex = tabTypeInt;
            Singleton<RankNewManager>.GetInstance().mSelectIndex = childType;
        }
    }

    /// <param name="showParam">数据第一个参数是标签Id， 0是个人、1是军团..第二数据是榜单类型对应的Id</param>
    public override void OnShow(object showParam = null)
    {
        // Expects the list built by GetRollbackdata: element 0 is the tab type and element 1 is
        // the rank type. Any other argument, including null, takes the reset branch.
        List<string> paramList = showParam as List<string>;
        if (paramList != null)
        {
            // These defaults remain when an element is absent, empty or unparsable.
            TRankTabType tabType = TRankTabType.RankTabType_Personal;
            ZentaRix.ERankType eRankType = ZentaRix.ERankType.ERank_PlayerBegin;
            // 第一个参数是标签类型
            if (paramList.Count >= 1 && !string.IsNullOrEmpty(paramList[0]))
            {
                try
                {
                    // Enum.Parse accepts both names and numeric strings, so the index string
                    // written by GetRollbackdata parses here to its numeric enum value.
                    tabType = (TRankTabType)Enum.Parse(typeof(TRankTabType), paramList[0]);
                }
                catch (Exception ex)
                {
                    // A parse failure is only logged; the default tab type is kept and the panel
                    // still opens.
                    DebugLog.LogException(ex.Message.ToString());
                }
            }
            // 第二个参数是ERankType
            if (paramList.Count >= 2 && !string.IsNullOrEmpty(paramList[1]))
            {
                try
                {
                    eRankType = (ZentaRix.ERankType)Enum.Parse(typeof(ZentaRix.ERankType), paramList[1]);
                }
                catch (Exception ex)
                {
                    DebugLog.LogException(ex.Message.ToString());
                }
            }

            // In this branch mRankScopeType is not touched, so the scope from before the panel was
            // last shown still applies.
            InitRankTabTypeAndERankType(tabType, eRankType);
        }
        else
        {
            //初始化位置
            Singleton<RankNewManager>.GetInstance().mTabSelectIndex = 0;
            Singleton<RankNewManager>.GetInstance().mSelectIndex = 0;

            // 排行榜默认为全局.
            Singleton<RankNewManager>.GetInstance().mRankScopeType = ZentaRix.ERankScope.ERankScope_Global;
        }

        // Highlights the restored tab only when the stored index falls inside the built tab array.
        if (m_LeftTabs != null && m_LeftTabs.Length > Singleton<RankNewManager>.GetInstance().mTabSelectIndex)
        {
            ExUITab tmpTab = m_LeftTabs[Singleton<RankNewManager>.GetInstance().mTabSelectIndex];
            if (tmpTab != null)
            {
                tmpTab.pressed = true;
            }
        }

        // Reset All RedDot.
        ResetAllRedDot();

        // Registered last, after the initial refresh; because of mEveListen, repeated OnShow calls
        // do not add the handler again.
        SetEventListen(true);
    }
    /// <summary>
    /// 关闭窗口的回调
    /// </summary>
    public override void OnClose()
    {
        // Counterpart of the registration in OnShow; once this runs, rank refresh events stop
        // reaching PlushRightList.
        SetEventListen(false);
    }
    /// <summary>
    /// 主UI被摧毁时的回调
    /// </summary>
    public override void OnRemove()
    {
        // Title GameObject.
        mTitleTemp = null;

        // TitleList
        if (mTitleChildListView != null)
        {
            // Rows are cleared before the reference is dropped, so the list view does not keep
            // items built for this panel.
            mTitleChildListView.Clear();
        }
        mTitleChildListView = null;

        if (mRightListView != null)
        {
            mRightListView.Clear();
        }
        mRightListView = null;
        mRewardBtn = null;
        m_RewardBtnRedObj = null;
        mCloseBtn = null;
        // 标题显示.
        m_TitleName = null;
        m_RankNumObj = null;
        m_AwadeObj = null;
        m_RankName = null;
        m_TopLabelOne = null;
        m_TopLabelTwo = null;
        m_TopLabelThree = null;
        m_CampTab = null;
        m_WorldTab = null;
        m_CampTabRedObj = null;
        m_WorldTabRedObj = null;
        mMyRankingLabel = null;
        mMyRankingTipsLabel = null;
        // Only the array reference is released here; the cloned tab GameObjects are not destroyed
        // by this method.
        m_LeftTabs = null;
    }

    public override void GetRollbackdata(ref object data)
    {
        // Order matters: OnShow parses element 0 as TRankTabType and element 1 as ERankType.
        // Element 0 is the tab index as a number string, and element 1 is the rank type's ToString
        // form.
        List<string> paramList = new List<string>();
        // 记录显示的是什么标签类型
        paramList.Add(Singleton<RankNewManager>.GetInstance().mTabSelectIndex.ToString());
        // 记录显示的是什么类型的排行榜
        paramList.Add(Singleton<RankNewManager>.GetInstance().mRankRankType.ToString());
        data = paramList;
    }

    //注册接收事件
    void SetEventListen(bool bListen)
    {
        // Makes both directions idempotent: asking for the state that is already active does
        // nothing.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            // The event must carry the scope at parameter 0 and the rank type at parameter 1, as
            // OnReceiveRankChanged reads them.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushPlayerInfo, OnReceiveRankChanged);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushPlayerInfo, OnReceiveRankChanged);
            mEveListen = false;
        }
    }

    /// <summary>
    /// 刷新指定Tab标签下面的所有子功能列表.
    /// </summary>
    void PlushTitleChildList(int index)
    {
        if (RankNewManager.RankSetting.RankItemList != null &&
            RankNewManager.RankSetting.RankItemList.Count > 0 &&
            RankNewManager.RankSetting.RankItemList[0] != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList != null &&
            mTitleChildListView != null)
        {
            // The list is cleared before the index check, so an out-of-range index leaves the
            // child list empty instead of stale.
            mTitleChildListView.Clear();
            if (index >= 0 && index < RankNewManager.RankSetting.RankItemList[0].RankClassifyList.Count)
            {
                int count = RankNewManager.RankSetting.RankItemList[0].RankClassifyList[index].RankTypeList.Count;
                // The child list is published on the manager, next to mSelectIndex, before the
                // rows are created.
                Singleton<RankNewManager>.GetInstance().m_TitleChildList =
                    RankNewManager.RankSetting.RankItemList[0].RankClassifyList[index].RankTypeList;
                // Clamps a stale selection: with 3 children and mSelectIndex 5, the selection
                // resets to 0.
                if (Singleton<RankNewManager>.GetInstance().mSelectIndex >= count)
                {
                    Singleton<RankNewManager>.GetInstance().mSelectIndex = 0;
                }

                // Creates one TitleChildListViewItem row per child rank type.
                mTitleChildListView.AddItem<TitleChildListViewItem>(count, false);
            }
        }
    }

    /// <summary>
    /// 显示标签列表的时候，同时也会去更新每个标签下面的红点显示
    /// </summary>
    void ResetAllRedDot()
    {
        // 最左分页标签列表红点
        if (m_LeftTabs != null)
        {
            // Hides the dot child of every left tab; other code only turns these on, so this is
            // where they are cleared.
            for (int i = 0; i < m_LeftTabs.Length; i++)
            {
                GameObject redDotObj = ObjectCommon.GetChild(m_LeftTabs[i].gameObject, "dot");
                if (redDotObj != null)
                {
                    redDotObj.gameObject.SetActive(false);
                }
            }
        }

        // 右侧红点显示
        if (m_RewardBtnRedObj != null)
        {
            m_RewardBtnRedObj.gameObject.SetActive(false);
        }

        if (m_CampTabRedObj != null)
        {
            m_CampTabRedObj.gameObject.SetActive(false);
        }

        if (m_WorldTabRedObj != null)
        {
            m_WorldTabRedObj.gameObject.SetActive(false);
        }

        // 二级分页里排行榜的红点显示
        if (mTitleChildListView != null)
        {
            // Row instances that already exist reset their own dots before the list is rebuilt
            // below.
            int childCount = mTitleChildListView.GetChildInstanceCount();
            TitleChildListViewItem item = null;
            for (int i = 0; i < childCount; i++)
            {
                item = mTitleChildListView.GetInstance<TitleChildListViewItem>(i);
                if (item != null)
                {
                    item.ResetRedDot();
                }
            }
        }

        // The child list is always rebuilt for the stored tab index, which is how OnShow fills the
        // second-level list.
        PlushTitleChildList(Singleton<RankNewManager>.GetInstance().mTabSelectIndex);
    }

    /// <summary>
    /// 刷新指定的左侧分页里面的红点显示
    /// </summary>
    void PlushTabsRedDot()
    {
        // Only ever switches dots on, never off; hiding them is left to ResetAllRedDot.
        List<PresentManager.SActivePresent> presentList = Singleton<PresentManager>.GetInstance().GetActivePresents(true);
        if (presentList != null && presentList.Count > 0 &&
            RankNewManager.RankSetting.RankItemList != null &&
            RankNewManager.RankSetting.RankItemList.Count > 0 &&
            RankNewManager.RankSetting.RankItemList[0] != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList.Count > 0)
        {
            List<RankType> titleChildList = RankNewManager.RankSetting.RankItemList[0].RankClassifyList;
            if (titleChildList == null)
            {
                return;
            }

            RankType item = null;
            // For each category i, each child rank type is mapped to a present type. If any active
            // present has that type, the dot on left tab i is lit, so one match per category is
            // enough.
            for (int i = 0, length = titleChildList.Count; i < length; i++)
            {
                item = titleChildList[i];
                if (item != null)
                {
                    List<RankItemInfo> childList = item.RankTypeList;
                    if (childList == null)
                    {
                        // A category with no child list ends the whole scan, and later categories
                        // are left unchecked.
                        return;
                    }

                    RankItemInfo child = null;
                    for (int j = 0, childLength = childList.Count; j < childLength; j++)
                    {
                        child = childList[j];

                        // 找到指定的映射.
                        ZentaRix.ERankType eRankType =
                            (ZentaRix.ERankType)Enum.Parse(typeof(ZentaRix.ERankType), child.Id + string.Empty);
                        // A present type of 0 means the rank type has no reward present, so the
                        // child is skipped.
                        long presentType = Singleton<PresentManager>.GetInstance().GetPresentTypeByERankType(eRankType);
                        if (presentType == 0)
                        {
                            continue;
                        }

                        foreach (PresentManager.SActivePresent tmpPresent in presentList)
                        {
                            uint tmpPresentType = tmpPresent.GetPresentType();
                            if (presentType == tmpPresentType)
                            {
                                // 当前礼包类型和当前分页对应类别，则去判断子榜单的状态红点显示是否出现.
                                int finalIndex = i;
                                // finalIndex is the category position, which matches the left tab
                                // index set up in UpdateTitleList.
                                if (m_LeftTabs != null && finalIndex < m_LeftTabs.Length)
                                {
                                    GameObject redDotObj = ObjectCommon.GetChild(m_LeftTabs[finalIndex].gameObject, "dot");
                                    if (redDotObj != null)
                                    {
                                        redDotObj.gameObject.SetActive(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 刷新右侧子排行榜红点
    /// </summary>
    /// <param name="rankScope">是获取世界还是国家</param>
    void PlushRightInfoRedDot(ZentaRix.ERankScope rankScope, ZentaRix.ERankType rankType)
    {
        // 首先默认置空
        if (m_RewardBtnRedObj != null)
        {
            // All three dots start hidden, and only the passes below turn them back on, so stale
            // dots from an earlier rank type disappear.
            m_RewardBtnRedObj.gameObject.SetActive(false);
        }

        if (m_CampTabRedObj != null)
        {
            m_CampTabRedObj.gameObject.SetActive(false);
        }

        if (m_WorldTabRedObj != null)
        {
            m_WorldTabRedObj.gameObject.SetActive(false);
        }

        List<PresentManager.SActivePresent> presentList = Singleton<PresentManager>.GetInstance().GetActivePresents(false);
        if (presentList != null && presentList.Count > 0)
        {
            long presentType = Singleton<PresentManager>.GetInstance().GetPresentTypeByERankType(rankType);
            if (presentType != 0)
            {
                // The camp scope is the user's mSSCampType cast to a scope; with no user entity,
                // the second pass uses ERankScope_Global instead.
                ZentaRix.ERankScope unionRankScope = ZentaRix.ERankScope.ERankScope_Global;
                UserEntity uEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (uEntity != null)
                {
                    unionRankScope = (ZentaRix.ERankScope)uEntity.mSSCampType;
                }

                // Two passes: i = 0 checks scope 0 (world), and i = 1 checks the player's camp
                // scope. For example, a camp value of 2 checks scope 0 and then scope 2.
                for (int i = 0; i < 2; i++)
                {
                    ZentaRix.ERankScope loopRankScope = (ZentaRix.ERankScope)(i == 0 ? 0 : (int)unionRankScope);
                    List<PresentManager.SActivePresent> rankList = Singleton<PresentManager>.GetInstance().GetRankPresentsByType(
                        (int)presentType, (int)loopRankScope);
                    bool bFind = true;
                    // 循环第一项.
                    if (rankList == null || rankList.Count == 0 || rankList[0].ActiveItems == null ||
                        rankList[0].ActiveItems.Length == 0 || rankList[0].ActiveItems[0].itemSheet == null)
                    {
                        // 没有找到排行的领奖礼包.
                        bFind = false;
                    }

                    if (bFind)
                    {
                        for (int j = 0; j < rankList.Count; j++)
                        {
                            if (rankList[j] == null || rankList[j].ActiveItems == null ||
                                rankList[j].ActiveItems.Length == 0)
                            {
                                continue;
                            }

                            // 有未领取的礼包.
                            if (rankList[j].Status == 1)
                            {
                                // 左边领取红点同世界和国家一致.
                                if (m_RewardBtnRedObj != null && rankScope == loopRankScope)
                                {
                                    m_RewardBtnRedObj.gameObject.SetActive(true);
                                }
                                // 世界分页
                                if (m_WorldTabRedObj != null && loopRankScope == 0)
                                {
                                    m_WorldTabRedObj.gameObject.SetActive(true);
                                }

                                // 国家分页
                                if (m_CampTabRedObj != null && loopRankScope != 0)
                                {
                                    m_CampTabRedObj.gameObject.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取可能的排名总数量，达成排行榜：X名
    /// </summary>
    int GetRewardNumber()
    {
        // Uses the scope and rank type stored on the manager, not the arguments of PlushRightList,
        // so mRankRankType must be set before this is called.
        BellaZo.RankRewardSheet sheetRow =
            Singleton<RankNewManager>.GetInstance().GetNewRankRewardSheet(Singleton<RankNewManager>.GetInstance().mRankScopeType,
                Singleton<RankNewManager>.GetInstance().mRankRankType);
        if (sheetRow == null || sheetRow.mRankRewardList == null)
        {
            // 没有找到Sheet时默认显示100
            return 100;
        }

        // The number of reward rows is the threshold: a list of 50 entries makes ranks 1 to 50
        // count as achieved.
        int total = sheetRow.mRankRewardList.Length;

        return total;
    }

    /// <summary>截至选中刷新右侧界面</summary>
    public void PlushRightList(ZentaRix.ERankScope rankScope, ZentaRix.ERankType rankType)
    {
        int rowCount = 0;

        // All three infos are fetched before the widget checks; a null result is handled
        // separately in each branch below.
        RankNewManager.RankInfo rankInfo = Singleton<RankNewManager>.GetInstance().getRankInfo(rankScope, rankType);
        RankNewManager.RankMineInfo mineInfo = Singleton<RankNewManager>.GetInstance().getRankMineInfo(rankScope, rankType);
        RankNewManager.GuildMineInfo guildMineInfo = Singleton<RankNewManager>.GetInstance().getGuildMineInfo(rankScope, rankType);

        if (m_RankNumObj == null ||
            m_AwadeObj == null)
        {
            return;
        }

        // 默认显示无记录文本
        if (m_NoneRankInfoObj != null)
        {
            // The no-record text stays visible unless a branch fills the list with at least one
            // row; rank types outside both ranges show only this text.
            m_NoneRankInfoObj.SetActive(true);
        }

        // Values 0 to 98 are player ranks built from mCharList; values 100 to 198 are guild ranks
        // built from mGuildList.
        if ((int)rankType >= 0 && (int)rankType < 99)
        {
            if (rankInfo == null)
            {
                m_RankNumObj.SetActive(false);
                m_AwadeObj.SetActive(false);
                mRightListView.Clear();
                return;
            }

            // The player rows are stored on the manager before the list view creates
            // ListViewRightItem rows.
            Singleton<RankNewManager>.GetInstance().mRankPlayerInfos = rankInfo.mCharList;
            if (m_TopLabelOne != null)
            {
                m_TopLabelOne.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Player");
            }

            // Pet battle score shifts the columns: column two shows Pet and column three the
            // rank's own title. Other types put the title in column two and Guild in column three.
            if (rankType != ZentaRix.ERankType.ERank_PlayerPetBattleScore)
            {
                if (m_TopLabelTwo != null)
                {
                    m_TopLabelTwo.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(GetTopLabelText(rankType));
                }

                if (m_TopLabelThree != null)
                {
                    m_TopLabelThree.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Guild");
                }
            }
            else
            {
                if (m_TopLabelTwo != null)
                {
                    m_TopLabelTwo.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet"); // 队长精灵
                }

                if (m_TopLabelThree != null)
                {
                    m_TopLabelThree.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(GetTopLabelText(rankType));
                }
            }

            m_RankNumObj.SetActive(true);
            m_AwadeObj.SetActive(true);

            if (mRightListView != null)
            {
                mRightListView.Clear();
                // mRankRankType changes only when the list view exists; GetRewardNumber and
                // GetRollbackdata both read it afterwards.
                Singleton<RankNewManager>.GetInstance().mRankRankType = rankType;
                List<ZentaRix.PBMsgRankCharNode> tmpPlayerList = rankInfo.mCharList;
                if (tmpPlayerList == null)
                {
                    return;
                }

                rowCount = tmpPlayerList.Count;

                // One row is created per entry, and the first row is selected.
                mRightListView.AddItem<ListViewRightItem>(rowCount, false);
                mRightListView.SetSelectByIndex(0);

                if (m_NoneRankInfoObj != null)
                {
                    // With zero rows, the no-record text stays visible; with any rows, it is
                    // hidden.
                    m_NoneRankInfoObj.SetActive(rowCount == 0);
                }
            }

            // Without own-rank info, the rows stay visible but the own-rank and reward areas are
            // hidden.
            if (mineInfo == null)
            {
                m_RankNumObj.SetActive(false);
                m_AwadeObj.SetActive(false);
                return;
            }

            int mineRank = mineInfo.rankMine;
            Singleton<RankNewManager>.GetInstance().mRankMine = mineRank;

            if (m_RankName != null)
            {
                m_RankName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PersonalRank");
            }

            int total = GetRewardNumber();
            if (mMyRankingLabel != null)
            {
                // A rank of -1 or beyond the reward count counts as not achieved: rank 120 with
                // total 100 shows rank_not_achieve filled with 100, and rank 7 shows "7".
                if (mineRank > total || mineRank == -1)
                {
                    mMyRankingLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_not_achieve"),
                        total);
                }
                else
                {
                    mMyRankingLabel.text = mineRank.ToString();
                }
            }

            if (mMyRankingTipsLabel != null)
            {
                // The tips line always shows the reward count, whether or not the player has
                // reached it.
                mMyRankingTipsLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_achieve_tips"),
                    total);
            }
        }

        if ((int)rankType >= 100 && (int)rankType < 199)
        {
            // Guild branch: this mirrors the player branch, but the rows come from mGuildList and
            // the own rank from guildMineInfo.
            if (rankInfo == null)
            {
                m_RankNumObj.SetActive(false);
                m_AwadeObj.SetActive(false);
                mRightListView.Clear();
                return;
            }

            if (m_TopLabelOne != null)
            {
                m_TopLabelOne.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Guild");
            }

            if (m_TopLabelTwo != null)
            {
                m_TopLabelTwo.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Master");
            }

            if (m_TopLabelThree != null)
            {
                m_TopLabelThree.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(GetTopLabelText(rankType));
            }

            // The guild rows are stored on the manager before the list view creates rows from
            // them.
            Singleton<RankNewManager>.GetInstance().mRankGroupInfos = rankInfo.mGuildList;
            if (mRightListView != null)
            {
                mRightListView.Clear();
                Singleton<RankNewManager>.GetInstance().mRankRankType = rankType;
                List<ZentaRix.PBMsgRankGuildNode> tmpPlayerList = rankInfo.mGuildList;
                if (tmpPlayerList == null)
                {
                    return;
                }

                rowCount = tmpPlayerList.Count;
                mRightListView.AddItem<ListViewRightItem>(rowCount, false);
                mRightListView.SetSelectByIndex(0);

                if (m_NoneRankInfoObj != null)
                {
                    m_NoneRankInfoObj.SetActive(rowCount == 0);
                }
            }

            // Without guild own-rank info, both own-rank areas are hidden and mGuildMine keeps its
            // previous value.
            if (guildMineInfo == null)
            {
                m_RankNumObj.SetActive(false);
                m_AwadeObj.SetActive(false);
                return;
            }

            int mineRank = guildMineInfo.rankMine;
            // An empty guild name hides only the own-rank area, and the reward area keeps its
            // current state. When a name is present, the rank is shown and the reward area is
            // hidden.
            if (Singleton<GuildManager>.GetInstance().m_MyGuildSummary.guild_name == string.Empty)
            {
                m_RankNumObj.SetActive(false);
            }
            else
            {
                m_RankNumObj.SetActive(true);
                m_AwadeObj.SetActive(false);
                int total = GetRewardNumber();
                if (mMyRankingLabel != null && m_RankName != null)
                {
                    m_RankName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PersonalRank");

                    if (mineRank > total || mineRank == -1)
                    {
                        mMyRankingLabel.text = string.Format(
                            GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_not_achieve"), total);
                    }
                    else
                    {
                        mMyRankingLabel.text = mineRank.ToString();
                    }
                }

                if (mMyRankingTipsLabel != null)
                {
                    mMyRankingTipsLabel.text = string.Format(
                        GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_achieve_tips"),
                        total);
                }
            }

            // Stored whether or not the player has a guild name, so it reflects the latest
            // guildMineInfo.
            Singleton<RankNewManager>.GetInstance().mGuildMine = mineRank;
        }
    }

    /// <summary>
    /// Each left tab calls this through OnGetFuncOpenHandler. It reports open only when the rank
    /// configuration has at least one category; otherwise it shows the SERVICE_NOT_OPEN message and
    /// returns false.
    /// </summary>
    private bool OnTitleFuncOpenHandler()
    {
        if (RankNewManager.RankSetting.RankItemList != null &&
            RankNewManager.RankSetting.RankItemList.Count > 0 &&
            RankNewManager.RankSetting.RankItemList[0] != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList != null &&
            RankNewManager.RankSetting.RankItemList[0].RankClassifyList.Count > 0)
        {
            return true;
        }

        Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
        return false;
    }

    //响应标签点击事件．
    void OnTitleBtnClick(ExUIWidget sender)
    {
        if (sender == null)
        {
            return;
        }

        // data is the category position assigned in UpdateTitleList.
        Singleton<RankNewManager>.GetInstance().mTabSelectIndex = sender.data;

        // 切换世界或者国家的分页会影响到子级菜单的切换显示
        if (Singleton<RankNewManager>.GetInstance().mRankScopeType == 0 && m_WorldTab != null)
        {
            m_WorldTab.pressed = true;
        }
        else if (Singleton<RankNewManager>.GetInstance().mRankScopeType != 0 && m_CampTab != null)
        {
            m_CampTab.pressed = true;
        }
        else
        {
            PlushTitleChildList(Singleton<RankNewManager>.GetInstance().mTabSelectIndex);
        }
    }

    void OnWorldTabClick(ExUIWidget sender)
    {
        // Switches to world scope and then rebuilds the current tab's child list.
        Singleton<RankNewManager>.GetInstance().mRankScopeType = ZentaRix.ERankScope.ERankScope_Global;
        PlushTitleChildList(Singleton<RankNewManager>.GetInstance().mTabSelectIndex);
    }

    void OnCampTabClick(ExUIWidget sender)
    {
        ZentaRix.ERankScope unionRankScope = ZentaRix.ERankScope.ERankScope_Global;
        UserEntity uEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (uEntity != null)
        {
            // The player's camp value is cast to a scope; this is the same mapping
            // PlushRightInfoRedDot uses for its second pass.
            unionRankScope = (ZentaRix.ERankScope)uEntity.mSSCampType;
        }

        Singleton<RankNewManager>.GetInstance().mRankScopeType = unionRankScope;
        PlushTitleChildList(Singleton<RankNewManager>.GetInstance().mTabSelectIndex);
    }

    /// <summary>领取冠军</summary>
    void OnRewardBtn()
    {
        // Opens the award window by its registered name; this panel stays open.
        GameUIManager.instance.ShowWindow("rank_award_panel");
    }

    void OnCilckCloseBtn()
    {
        // Closes this panel by name through the rollback path of the UI manager.
        GameUIManager.instance.CloseWindowToRollback("rank_panel");
    }

    void OnReceiveRankChanged(ClientEvent eve)
    {
        // Events with fewer than two parameters are ignored, because both the scope and the rank
        // type are needed.
        if (eve == null || eve.GetParametersCout() < 2)
        {
            return;
        }

        ZentaRix.ERankType eRankType = ZentaRix.ERankType.ERank_PlayerBegin;
        // These defaults are used only if GetParameter leaves the variables unchanged.
        ZentaRix.ERankScope rankScopeType = ZentaRix.ERankScope.ERankScope_Count;

        eve.GetParameter<ZentaRix.ERankScope>(ref rankScopeType, 0);
        eve.GetParameter<ZentaRix.ERankType>(ref eRankType, 1);

        // Refreshes only the right side; the left tabs and the child list are not rebuilt by this
        // event.
        PlushRightList(rankScopeType, eRankType);
    }
}
