/*
 * Builds the sample data for the list-view test as a singleton: 100 entries named "1" to "100",
 * each given one of three icon sprite names in turn.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// 此类为UI相关数据存储
/// 数据与表现的分离
/// </summary>
public class ListViewTestData
{
    public string name;
    public string icon;
}
public class ListViewTestManager : Singleton<ListViewTestManager>
{
    public List<ListViewTestData> m_ListViewTestDataList = new List<ListViewTestData>();
    public ListViewTestManager()
    {
        m_ListViewTestDataList.Clear();
        ListViewTestData data = null;
        // i % 3 picks the icon; for example, entries "1", "4" and "7" get "diyiming".
        for (int i = 0; i < 100; i++)
        {
            data = new ListViewTestData();
            data.name = (i+1).ToString();
            if (i % 3 == 0)
            {
                data.icon = "diyiming";
            }
            else if (i % 3 == 1)
            {
                data.icon = "dierming";
            }
            else if (i % 3 == 2)
            {
                data.icon = "disanming";
            }
            m_ListViewTestDataList.Add(data);
        }
    }
}
