/*
 * Keeps the latest world boss result list in a singleton, so the summary panel can store it and
 * each result row can read it by index.
 */
using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// 世界BOSS结算 管理类
/// </summary>
public class BossSummaryManager : Singleton<BossSummaryManager>
{
    private List<ZentaRix.PBMsgWorldBossResultItem> m_WorldBossResultList = null;

    public void SetWorldBossResult(List<ZentaRix.PBMsgWorldBossResultItem> list)
    {
        // A null list is ignored, so the previous results stay in place.
        if (list == null)
        {
            return;
        }
        m_WorldBossResultList = list;
    }

    public List<ZentaRix.PBMsgWorldBossResultItem> GetWorldBossResult()
    {
        return m_WorldBossResultList;
    }
}
