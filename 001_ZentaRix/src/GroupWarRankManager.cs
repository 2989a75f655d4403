using System.Collections.Generic;
using T3GameClient;
using ZentaRix;

/// <summary>
/// The guild battle ranking: the guilds in the server's order and the player's own guild.
/// </summary>
public class GroupWarRankManager : Singleton<GroupWarRankManager>
{
    private PBBtlRankIUInfo mMyRankInfo = null;
    private List<PBBtlRankIUInfo> mRankInfoList = new List<PBBtlRankIUInfo>();

    public void OnUpdateMyBtlRankIUInfo(PBBtlRankIUInfo myInfo)
    {
        mMyRankInfo = myInfo;
    }

    public void OnUpdateBtlRankIUInfoList(List<PBBtlRankIUInfo> rankList)
    {
        mRankInfoList.Clear();
        if (rankList == null)
        {
            return;
        }
        for (int i = 0; i < rankList.Count; i++)
        {
            if (rankList[i] != null)
            {
                mRankInfoList.Add(rankList[i]);
            }
        }
    }
}
