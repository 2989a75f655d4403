using System.Collections.Generic;
using T3GameClient;
using ZentaRix;

/// <summary>
/// The guild battle ranking (the guilds in the server's order and the player's own guild). No
/// panel shows the ranking, so none is kept.
/// </summary>
public class GroupWarRankManager : Singleton<GroupWarRankManager>
{
    public void OnUpdateMyBtlRankIUInfo(PBBtlRankIUInfo myInfo)
    {
    }

    public void OnUpdateBtlRankIUInfoList(List<PBBtlRankIUInfo> rankList)
    {
    }
}
