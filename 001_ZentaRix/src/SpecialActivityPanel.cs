/*
 * Hosts the special-activity screen, where a left list of daily tabs decides which of three child
 * panels is visible: the sign-in panel, the newcomer foundation panel or the seven-day activity
 * panel. Awake finds the list view and the child panels, then builds the tabs and hides those not
 * currently offered. Clicks and SetGoTo both go through SetDailyPage, which records mCurDailyTab
 * and toggles the panels, and either may then pass an activity tab on to the seven-day panel.
 * Instance is a static handle set in Awake and cleared in OnDestroy.
 */
using System.Collections.Generic;
using Common;
using T3GameClient;
using GalsaTix;
using UnityEngine;

public class SpecialActivityPanel : MonoBehaviour
{
    /// <summary>
    /// Tab order in the left list; First through Seventh are the seven day tabs, and ETabCount is
    /// the number of tab items created.
    /// </summary>
    public enum EDailyType
    {
        NewerSign = 0,
        NewComerFoundation = 1,
        First = 2,
        Second = 3,
        Third = 4,
        Fourth = 5,
        Fifth = 6,
        Sixth = 7,
        Seventh = 8,
        ETabCount = 9
    }

    public enum EActivityType
    {
        ETaskActivity = 0,
        EMysticalShop = 1,
        EhalfPriceBuy = 2,
        ETabCount = 3
    }

    public static SpecialActivityPanel Instance = null;

    private UIListView mDailyListView;
    private List<DailyTabItem> mDailyTabs = null;

    private NewServerActivityPanel mNewServerActivityPanel = null;
    private NewComerFoundationPanel mNewComerFoundationPanel = null;

    private Activity7DaysPanel mActivity7DaysPanel = null;

    /// <summary>
    /// Null until the first tab is selected; LeftTabClickHandler compares it with the clicked index,
    /// so a click may arrive before it is set.
    /// </summary>
    public EDailyType? mCurDailyTab { get; private set; }

    void Awake()
    {
        Instance = this;

        mDailyTabs = new List<DailyTabItem>();
        mDailyListView = ObjectCommon.GetChildUIListView(gameObject, "listview1/ListView");
        mActivity7DaysPanel = ObjectCommon.AddChildComponent<Activity7DaysPanel>(gameObject, "7day");
        mNewServerActivityPanel = ObjectCommon.AddChildComponent<NewServerActivityPanel>(gameObject, "denglujiangli");
        mNewComerFoundationPanel = ObjectCommon.AddChildComponent<NewComerFoundationPanel>(gameObject, "jvbaopen");

        CreateLeftTab();
    }

    void CreateLeftTab()
    {
        if (mDailyListView == null)
        {
            mDailyListView = new UIListView();
        }
        else
        {
            mDailyListView.Clear();
        }

        // Creates one DailyTabItem per EDailyType value below ETabCount, so nine items, before any
        // are hidden.
        mDailyListView.AddItem<DailyTabItem>((int)EDailyType.ETabCount, false);

        // reset position of view.
        ResetDailyListPositionAndShow();
    }

    private void ResetDailyListPositionAndShow()
    {
        if (mDailyListView == null)
        {
            return;
        }

        var count = mDailyListView.GetChildInstanceCount();
        if (count == 0)
        {
            return;
        }

        // store view items' position.
        DailyTabItem tabItem = null;
        // Positions are captured first, then the visible tabs are packed into the leading slots;
        // for example, if the NewComerFoundation tab is hidden, the First tab moves into its slot
        // and every later visible tab moves up one.
        var posArray = new Vector3[count];
        var newServerOpenDay = Activity7DaysManager.GetInstance().mNewserverActivityDay;
        for (var index = 0; index < count; ++index)
        {
            tabItem = mDailyListView.GetInstance<DailyTabItem>(index);
            if (tabItem == null)
            {
                continue;
            }

            posArray[index] = tabItem.gameObject.transform.localPosition;
        }

        var curIndex = 0;
        for (var index = 0; index < count; ++index)
        {
            tabItem = mDailyListView.GetInstance<DailyTabItem>(index);
            if (tabItem == null)
            {
                continue;
            }

            if (tabItem.index == (int)EDailyType.NewComerFoundation
                && !NewComerFoundationManager.GetInstance().IsNeedShowNewComerFoundation())
            {
                tabItem.gameObject.SetActive(false);
                continue;
            }
            // Day tabs are hidden past the server's open day or once the activity closes: with
            // newServerOpenDay 3, First to Third (offsets 0 to 2) stay and Fourth (offset 3) is
            // hidden.
            if (tabItem.index >= (int)EDailyType.First
                && tabItem.index <= (int)EDailyType.Seventh
                && (tabItem.index - (int)EDailyType.First > newServerOpenDay - 1
                    || Activity7DaysManager.GetInstance().IsActivityClose()))
            {
                tabItem.gameObject.SetActive(false);
                continue;
            }

            // curIndex advances only for visible tabs, so hidden ones leave no gap.
            tabItem.gameObject.transform.localPosition = posArray[curIndex++];
        }
    }

    // 供活动回调，用于快速定位活动项
    public void SetGoTo(EDailyType dailyType, EActivityType activityType)
    {
        if (mDailyListView != null)
        {
            mDailyListView.SetSelectByIndex((int)dailyType);
        }

        SetDailyPage(dailyType);
        // The activity type is forwarded to the seven-day panel for every tab except NewerSign.
        if (mCurDailyTab != EDailyType.NewerSign)
        {
            SetActivityPage(activityType);
        }
    }

    public void LeftTabClickHandler(int index)
    {
        // Does nothing if the clicked tab is already current; a null mCurDailyTab never matches.
        if (mCurDailyTab == (EDailyType)index)
        {
            return;
        }

        SetDailyPage((EDailyType)index);

        // Any index other than the sign-in and foundation tabs resets the seven-day panel's inner
        // tab by passing null.
        switch (index)
        {
            case (int)EDailyType.NewerSign:
                break;
            case (int)EDailyType.NewComerFoundation:
                break;
            default:
                SetActivityPage(null);
                break;
        }
    }

    private void SetDailyPage(EDailyType? index)
    {
        // A null index falls back to NewerSign.
        if (index == null)
        {
            index = EDailyType.NewerSign;
        }

        if (mCurDailyTab == index)
        {
            return;
        }

        mCurDailyTab = index;

        // Each panel's flag is computed from the same index, so at most one of the three panels is
        // left active.
        SetNewerSignShowFlag(index == EDailyType.NewerSign);

        // Day tabs First to Seventh all share the one seven-day panel.
        var isActivity7DaysShow = index != null && index >= EDailyType.First && index <= EDailyType.Seventh;
        SetActivity7DaysPanelShowFlag(isActivity7DaysShow);
        SetNewComerFoundationShowFlag(index == EDailyType.NewComerFoundation);
    }

    private void SetActivityPage(EActivityType? type)
    {
        if (mActivity7DaysPanel != null)
        {
            mActivity7DaysPanel.SetTab(type);
        }
    }

    private void SetNewerSignShowFlag(bool showFlag)
    {
        if (mNewServerActivityPanel != null)
        {
            mNewServerActivityPanel.gameObject.SetActive(showFlag);
        }
    }

    private void SetActivity7DaysPanelShowFlag(bool showFlag)
    {
        if (mActivity7DaysPanel != null)
        {
            mActivity7DaysPanel.gameObject.SetActive(showFlag);
        }
    }

    private void SetNewComerFoundationShowFlag(bool showFlag)
    {
        if (mNewComerFoundationPanel != null)
        {
            mNewComerFoundationPanel.SetActive(showFlag);
        }
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Clears the list view and the child panels it owns, then drops the static Instance so later
    /// lookups see null.
    /// </summary>
    void OnDestroy()
    {
        if (mDailyListView != null)
        {
            mDailyListView.Clear();
            mDailyListView = null;
        }

        if (mDailyTabs != null)
        {
            mDailyTabs.Clear();
            mDailyTabs = null;
        }

        if (mNewServerActivityPanel != null)
        {
            mNewServerActivityPanel.Clear();
            mNewServerActivityPanel = null;
        }

        if (mActivity7DaysPanel != null)
        {
            mActivity7DaysPanel.Clear();
            mActivity7DaysPanel = null;
        }

        Instance = null;

        mNewComerFoundationPanel = null;
    }
}
