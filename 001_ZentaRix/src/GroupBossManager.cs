using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using ZentaRix;

/// <summary>
/// Guild boss activity (start, status, end).
/// </summary>
public class GroupBossManager : Singleton<GroupBossManager>
{
    // Each league boss's status as the server last sent it.
    private List<PBEventLeagueInfo> mBossInfoList = new List<PBEventLeagueInfo>();
    // Whether the guild boss fight is on (between its start and end notices).
    private bool mIsRunning = false;

    public void Init()
    {
        mBossInfoList.Clear();
        mIsRunning = false;
    }

    public void GroupBossStatusRespone(PBEventLeagueBossStatusResponse response)
    {
        mBossInfoList.Clear();
        if (response == null || response.event_info == null)
        {
            return;
        }
        for (int i = 0; i < response.event_info.Count; i++)
        {
            if (response.event_info[i] != null)
            {
                mBossInfoList.Add(response.event_info[i]);
            }
        }
    }

    public void OnRecvStart(ref BitMemStream impulse)
    {
        mIsRunning = true;
    }

    public void OnRecvEnd(ref BitMemStream impulse)
    {
        mIsRunning = false;
    }
}
