/*
 * Shows the task list of a seven-day activity panel. Only tab 0 stays visible, and the tab's text
 * is the description of the selected day. A GERefreshActivity7DaysTask event rebuilds the list at
 * once when the panel is active. Otherwise it sets a flag, and OnEnable then replays the current
 * tab. SetTab takes its day from SpecialActivityPanel.Instance, and FlushTaskDailyData puts that
 * day's data into Activity7DaysTaskDataManager before it creates the rows, which read from there.
 * The event listener is added in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

public class Activity7DaysPanel : MonoBehaviour
{
    ExUITab[] mActivityTabs = new ExUITab[3]; //SpecialActivityPanel下的tab

    UILabel[] mActivityLabels = new UILabel[3];

    private GameObject mTaskPage;
    UIListView mTaskListView = null;

    SpecialActivityPanel.EActivityType? mCurActivityTab = SpecialActivityPanel.EActivityType.ETaskActivity;
    SpecialActivityPanel.EDailyType? mCurDailyTab;
   //定义flag用于判断已经打开界面标记
   bool mRefreshFlag = false;
    

    void Awake()
    {
        mTaskListView = ObjectCommon.GetChildUIListView(gameObject, "listview/ListView");
        string tabName = string.Empty;
        for (int i = 0; i < 3; i++)
        {
            tabName = string.Format("Tab{0}", i);
            // Tabs 1 and 2 are looked up but hidden. Each tab's data holds its index, which
            // OnClickActivityTab casts back to an EActivityType.
            mActivityTabs[i] = ObjectCommon.GetChildExUITab(gameObject, tabName);
            mActivityLabels[i] = ObjectCommon.GetChildUILabel(gameObject, tabName+"/Label");

            if (null != mActivityTabs[i])
            {
                if (i>0)
                {
                    mActivityTabs[i].gameObject.SetActive(false);
                }
                mActivityTabs[i].relateObject = null;
                mActivityTabs[i].data = i;
                mActivityTabs[i].OnClickHandler = OnClickActivityTab;              
            }
        }
        //添加任务刷新监听 
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshActivity7DaysTask, OnRefreshTask);

    }


    void OnRefreshTask(ClientEvent evt)
    {
        //判断是否打开界面
        if (gameObject.activeSelf)
        {
            SetTab();
        }
        else
        {
            mRefreshFlag = true;
        }

    }
    void OnEnable()
    {
        if (mRefreshFlag)
        {
            // The flag is cleared before the replay, and OnActivityTabHandle is called directly.
            // mCurDailyTab therefore keeps the day from the last SetTab and is not read again from
            // SpecialActivityPanel.
            mRefreshFlag = false;
            OnActivityTabHandle(mCurActivityTab);
        }
    }

    //设置tab
    public void SetTab(SpecialActivityPanel.EActivityType? type = null)
    {
        // A null argument keeps the current tab, which is how OnRefreshTask calls SetTab.
        if (type == null )
            type = mCurActivityTab;

        mCurActivityTab = type;//活动类型 每日活动 新服七日 节假庆典


        if (SpecialActivityPanel.Instance != null)
        {
            if (SpecialActivityPanel.Instance.mCurDailyTab != null)
            {
                // The value from SpecialActivityPanel is one higher than the day used here. For
                // example, a daily tab of 2 becomes day 1.
                mCurDailyTab = (SpecialActivityPanel.EDailyType)(SpecialActivityPanel.Instance.mCurDailyTab - 1);
            }
            else
            {
                mCurDailyTab = SpecialActivityPanel.Instance.mCurDailyTab;
            }
            
        }
        if (mActivityTabs != null && mActivityTabs.Length > (int)mCurActivityTab)
        {
            if (mActivityTabs[(int)mCurActivityTab] != null)
            {
                // An already pressed tab calls the click handler directly, so the list is rebuilt
                // even when the tab state does not change.
                if (mActivityTabs[(int)mCurActivityTab].pressed)
                {
                    OnClickActivityTab(mActivityTabs[(int)mCurActivityTab]);
                }
                else
                {
                    mActivityTabs[(int)mCurActivityTab].pressed = true;
                }
            }
        }
    }

    //活动tab按钮回调
    void OnClickActivityTab(ExUIWidget sender)
    {
        OnActivityTabHandle((SpecialActivityPanel.EActivityType)sender.data);
    }

    //根据类型加载tab页面内容

    void OnActivityTabHandle(SpecialActivityPanel.EActivityType? tabType)
    {
        mCurActivityTab = tabType;
        // Only ETaskActivity loads content. A null tab or any other type only updates
        // mCurActivityTab.
        if (tabType != null)
        {
            switch (tabType.Value)
            {
                case SpecialActivityPanel.EActivityType.ETaskActivity://任务活动
                    {
                        SetTaskLabelName((int)mCurDailyTab);
                        FlushTaskDailyData((int)mCurDailyTab);

                    }
                    break;
                default:
                    return;
            }
        }
    }


    void SetTaskLabelName(int day)
    {
       if (null != mActivityLabels && null != mActivityLabels[0])
        {
            mActivityLabels[0].text = Singleton<Activity7DaysManager>.GetInstance().GetDayDesc(day);
        }
    }


    void FlushTaskDailyData(int day)
    {
        // 清空ListView
        if (mTaskListView != null)
        {
            // The old rows are cleared before the manager's list is replaced, and the rows are
            // created afterwards, so each new Activity7DaysTaskItem reads from the new day's data.
            mTaskListView.Clear();
            //活动任务数据   
            List<Activity7DaysData> taskItemDataList = Singleton<Activity7DaysManager>.GetInstance().GetActivity7DaysData(day);
            Singleton<Activity7DaysTaskDataManager>.GetInstance().m_ListViewDataList = taskItemDataList;
            int taskCount = taskItemDataList.Count;
            // One row is created per entry. The selection and scroll then use the manager's
            // m_CurrentIndex, which this method does not reset when the day changes.
            mTaskListView.AddItem<Activity7DaysTaskItem>(taskCount, false);
            mTaskListView.SetSelectByIndex(Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex);
            mTaskListView.MoveTo(Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex, true);

        }
    }



    public void Clear()
    {
    }



    void OnDestroy()
    {
     // The handler is removed on destroy, so the manager holds no delegate to a destroyed panel.
     Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshActivity7DaysTask, OnRefreshTask);

    }
}
