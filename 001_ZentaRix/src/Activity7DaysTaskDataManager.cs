/*
 * Shared singleton holding the current day's task rows and the selected row index.
 */
using System.Collections.Generic;
using T3GameClient;

public class Activity7DaysTaskDataManager : Singleton<Activity7DaysTaskDataManager>
{
    public List<Activity7DaysData> m_ListViewDataList = new List<Activity7DaysData>();

    public int m_CurrentIndex = 0;
}
