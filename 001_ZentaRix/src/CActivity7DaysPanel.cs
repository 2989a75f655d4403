/*
 * Drives the seven-day activity window. Seven daily tabs, of which only those up to the server's
 * current activity day are shown, choose which day's tasks fill the list view; three activity tabs
 * sit above the list, with only the first visible. The day's task list is published through
 * Activity7DaysTaskDataManager, where each Activity7DaysTaskItem row reads its data by index.
 * Handlers registered on show and removed on close redraw the current day and the per-day red dots
 * when tasks change. Days are 1-based in the manager calls while tab indices are 0-based, hence
 * the + 1 on each call.
 */
using Common;
using T3GameClient;
using ZentaRix;
using System;
using System.Collections.Generic;
using UnityEngine;


public class CActivity7DaysPanel : GameUIPanelBase
{
    /// <summary>
    /// Daily tab indices 0..6; ETabCount (7) sizes the daily arrays.
    /// </summary>
    public enum EDailyType
    {
        First = 0,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
        ETabCount,
    }

    /// <summary>
    /// Activity tab indices; ETabCount (3) sizes the activity arrays and is also treated as an
    /// invalid selection in OnShow.
    /// </summary>
    public enum EActivityType
    {
        ETaskActivity = 0,
        EMysticalShop,
        EhalfPriceBuy,
        ETabCount,
    };

    private ExUITab[]	mDailyTabs = new ExUITab[(int)EDailyType.ETabCount];		// ExUITab of activity.
    private ExUITab[] mActivityTabs = new ExUITab[(int)EActivityType.ETabCount];
    private GameObject[] mDailyTabsRedDot = new GameObject[(int)EDailyType.ETabCount];
    private UILabel[] mActivityLabels = new UILabel[(int)EActivityType.ETabCount];

    private UIButton			mCloseBtn;									/// Button for close.
    private GameObject			mTaskPage;
    private EDailyType		    mCurDailyTab;							    // current activity tab index.
    private EActivityType		mCurActivityTab;
    private UIListView mTaskListView;
    /// <summary>
    /// Guards AddEvent and RemoveEvent so the handlers are registered at most once per show.
    /// </summary>
    private bool				mIsRegistedEvent = false;
    private UISlicedSprite m_AvaterSp;

	/// <summary>
	/// Awake this instance.
    /// Get all UI components.
	/// </summary>
	void Awake()
    {
        mCloseBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mCloseBtn != null)
        {
            EventDelegate.Add(mCloseBtn.onClick, OnCloseClicked);
        }

        mTaskPage = ObjectCommon.GetChild(gameObject, "Anchor/window/listview");
        mTaskListView = ObjectCommon.GetChildUIListView(gameObject, "Anchor/window/listview/ListView");

        string tabImgName = string.Empty;
        // Each daily tab's data holds its index, which OnClickDailyTab casts back to EDailyType;
        // its red-dot child "cue" starts hidden until RefreshRedDot runs.
        for (int i = 0; i < (int)EDailyType.ETabCount; ++i)
        {
            tabImgName = string.Format("rAnchor/Tab{0}", i);
            mDailyTabs[i] = ObjectCommon.GetChildExUITab(gameObject, tabImgName);
            if (null != mDailyTabs[i])
            {
                mDailyTabs[i].relateObject = null;

                mDailyTabs[i].data = i;
                mDailyTabs[i].OnClickHandler = OnClickDailyTab;    // add handler.
                mDailyTabsRedDot[i] = ObjectCommon.GetChild(mDailyTabs[i].gameObject, "cue");
                if (mDailyTabsRedDot[i] != null)
                {
                    mDailyTabsRedDot[i].gameObject.SetActive(false);
                }
            }
        }

        for(int i = 0; i < (int)EActivityType.ETabCount; ++i)
        {
            tabImgName = string.Format("Anchor/window/Tab{0}", i);
            mActivityTabs[i] = ObjectCommon.GetChildExUITab(gameObject, tabImgName);
            mActivityLabels[i] = ObjectCommon.GetChildUILabel(gameObject, tabImgName + "/Label");
            if (null != mActivityTabs[i])
            {
                // Only the task tab stays visible; the other activity tabs are hidden.
                if(i > 0)
                {
                    mActivityTabs[i].gameObject.SetActive(false);
                }
                mActivityTabs[i].relateObject = null;

                mActivityTabs[i].data = i;
                mActivityTabs[i].OnClickHandler = OnClickActivityTab;    // add handler.
            }
            // The npc sprite is registered with AvatarManager under this panel's name, and
            // FlushAvater later sets it up through NpcAvaterManager.
            m_AvaterSp = ObjectCommon.GetChildUISlicedSprite(gameObject, "Anchor/window/npc");
            Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvaterSp, "7day_activity_panel", false);
        }
    }

    public override void OnShow(object showParam = null)
    {
        mCurActivityTab = EActivityType.ETaskActivity;      
        // An optional first argument in a string list selects the activity tab by number; a
        // non-numeric value keeps the task tab.
        List<string> args = showParam as List<string>;
        if (args != null && args.Count > 0)
        {
            int tabIndex = 0;
            bool parseRslt = Int32.TryParse(args[0], out tabIndex);
            if (parseRslt)
            {
                mCurActivityTab = (EActivityType)tabIndex;
            }
        }

        // An argument of "3" equals ETabCount and falls back to the task tab.
        if (mCurActivityTab == EActivityType.ETabCount)
        {
            mCurActivityTab = EActivityType.ETaskActivity;
        }

        if (mDailyTabs != null)
        {
            for (int i = 0; i < mDailyTabs.Length; ++i)
            {
                if (mDailyTabs[i] != null)
                {
                    // Tab i is shown when its day i + 1 does not exceed mNewserverActivityDay;
                    // with day 3, only tabs 0, 1 and 2 are visible.
                    mDailyTabs[i].gameObject.SetActive(((i + 1) <= Singleton<Activity7DaysManager>.GetInstance().mNewserverActivityDay));
                }
            }
        }

        AddEvent();
        // Red dots are computed at once rather than waiting for the next notice event.
        RefreshRedDot(null);
        if (mActivityTabs != null && mActivityTabs.Length > (int)mCurActivityTab && mActivityTabs[(int)mCurActivityTab] != null)
        {
            mActivityTabs[(int)mCurActivityTab].pressed = true;
        }

        // Marks the first day's tab pressed each time the window is shown.
        if (mDailyTabs != null && mDailyTabs.Length > 0 && mDailyTabs[0] != null)
        {
            mDailyTabs[0].pressed = true;
        }
        FlushAvater();
    }

    public override void OnRemove()
    {
        m_AvaterSp = null;
    }

    /// <summary>
    /// Handlers are removed on close rather than on remove, so a closed window stops reacting to
    /// task refreshes.
    /// </summary>
    public override void OnClose()
    {
        RemoveEvent();
        Singleton<AvatarManager>.GetInstance().ClearNpc();
    }

    /// <summary>
    /// Called when [close clicked].
    /// </summary>
    private void OnCloseClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("7day_activity_panel");
    }

    private void FlushAvater()
    {
        if (m_AvaterSp != null)
        {
            Singleton<NpcAvaterManager>.GetInstance().SetAvaterUI(m_AvaterSp, "7day_activity_panel");
        }
    }

    /// <summary>
    /// Adds the event.
    /// </summary>
    private void AddEvent()
    {
        if (mIsRegistedEvent)
        {
            return;
        }
        mIsRegistedEvent = true;
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshActivity7DaysTask, OnRefreshTask);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewServerRedPointNotice, RefreshRedDot);
    }

    /// <summary>
    /// Removes the event.
    /// </summary>
    private void RemoveEvent()
    {
        if (!mIsRegistedEvent)
        {
            return;
        }
        mIsRegistedEvent = false;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshActivity7DaysTask, OnRefreshTask);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewServerRedPointNotice, RefreshRedDot);

    }

    /// <summary>
    /// Redraws the current day without resetting m_CurrentIndex, so after a claim the list
    /// reselects and scrolls to the row whose button was clicked.
    /// </summary>
    private void OnRefreshTask(ClientEvent evt)
    {
        FlushTaskDailyData((int)mCurDailyTab + 1);
        RefreshRedDot(null);
    }

    /// <summary>
    /// A day's red dot is shown when any of its tasks has status Achieved, the same status that
    /// enables a row's claim button; a day with no list shows no dot.
    /// </summary>
    private void RefreshRedDot(ClientEvent evt)
    {
        if (mDailyTabsRedDot != null)
        {
            for (int i = 0, count = mDailyTabsRedDot.Length; i < count; ++i)
            {
                List<Activity7DaysData> tmpDataList = Singleton<Activity7DaysManager>.GetInstance().GetActivity7DaysData(i + 1);
                Activity7DaysData data = null;
                bool hasRewardGet = false;
                if (tmpDataList != null)
                {
                    for (int j = 0, count2 = tmpDataList.Count; j < count2; ++j)
                    {
                        data = tmpDataList[j];
                        if (data != null && data.GetServerStatus() == (int)EServerStatus.Achieved)
                        {
                            hasRewardGet = true;
                            break;
                        }
                    }
                }

                if (mDailyTabsRedDot[i] != null)
                {
                    mDailyTabsRedDot[i].gameObject.SetActive(hasRewardGet);
                }
            }
        }
    }

    private void CloseAllPage()
    {
    }

    /// <summary>
    /// Handles a click on a daily tab.
    /// </summary>
    /// <param name="sender">Sender.</param>
    private void OnClickDailyTab(ExUIWidget sender)
    {
        OnDailyTabHandle((EDailyType)(sender.data));
    }

    private void OnClickActivityTab(ExUIWidget sender)
    {
        OnActivityTabHandle((EActivityType)(sender.data));
    }

    private void OnActivityTabHandle(EActivityType tabType)
    {
        mCurActivityTab = tabType;
        switch (tabType)
        {
            case EActivityType.ETaskActivity:
                {
                    break;
                }
            default:
                {

                    break;
                }
        }
    }

    // switch activity page.
    private void OnDailyTabHandle(EDailyType tabType)
    {
        // Switching days resets the shared selection to the first row before redrawing.
        mCurDailyTab = tabType;
        Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex = 0;
        FlushTaskDailyData((int)tabType + 1);
        SetTaskLabelName((int)tabType + 1);
    }

    private void SetTaskLabelName(int day)
    {
        // Only the first activity label, the task tab's, is renamed to the chosen day's
        // description.
        if (mActivityLabels != null && mActivityLabels[0] != null)
        {
            mActivityLabels[0].text = Singleton<Activity7DaysManager>.GetInstance().GetDayDesc(day);
        }            
    }

    private void FlushTaskDailyData(int day)
    {
        // Nothing is drawn while the task page is inactive.
        if (mTaskPage != null && mTaskPage.activeSelf && mTaskListView != null)
        {
            mTaskListView.Clear();
            List<Activity7DaysData> dataList = Singleton<Activity7DaysManager>.GetInstance().GetActivity7DaysData(day);
            // The rows read this list by mIndex in OnInitItem, so it is replaced with the day's
            // list before the rows are added.
            Singleton<Activity7DaysTaskDataManager>.GetInstance().m_ListViewDataList = dataList;
            int count = dataList.Count;
            mTaskListView.AddItem<Activity7DaysTaskItem>(count);
            // Selects and scrolls to the row stored in m_CurrentIndex: 0 after a day switch, or
            // the last clicked row after a refresh.
            mTaskListView.SetSelectByIndex(Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex);
            mTaskListView.MoveTo(Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex, true);
        }
    }
}
