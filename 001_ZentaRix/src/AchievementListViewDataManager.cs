using System.Collections.Generic;
using T3GameClient;
using ZentaRix;

/// <summary>  
/// 成就任务（主线）
/// </summary>
public class AchievementListViewDataManager:Singleton<AchievementListViewDataManager>
{     
    /// <summary>
    /// Shared by every AchievementItem, which reads its row by list index; replacing or clearing
    /// this list changes what every visible item shows.
    /// </summary>
    public  List<PBQuest> m_ListViewDataList = new List<PBQuest>();  //奖章栏计数
    /// <summary>
    /// 提交任务的下标
    /// </summary>
    public int m_Index = 0;
}
