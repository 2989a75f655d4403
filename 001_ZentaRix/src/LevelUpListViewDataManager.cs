/*
 * Shared holder for the level-up reward rows read by LevelUpItem and the index of the last clicked
 * row.
 */
using UnityEngine;
using System.Collections.Generic;
//ListView数据管理类
public class LevelUpListViewDataManager : T3GameClient.Singleton<LevelUpListViewDataManager>
{
    //----
    //===============
    public int m_Index;     //当前条目

    public List<ZentaRix.PBLevelRewardList> m_ListViewDataList = new List<ZentaRix.PBLevelRewardList>();
}
