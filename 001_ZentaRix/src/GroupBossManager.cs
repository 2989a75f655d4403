using T3GameClient;
using ZenraLix;
using ZentaRix;

/// <summary>
/// Guild boss activity (start, status, end). No panel shows the bosses' status or whether the
/// fight is on, so nothing of them is kept.
/// </summary>
public class GroupBossManager : Singleton<GroupBossManager>
{
    public void Init()
    {
    }

    public void GroupBossStatusRespone(PBEventLeagueBossStatusResponse response)
    {
    }

    public void OnRecvStart(ref BitMemStream impulse)
    {
    }

    public void OnRecvEnd(ref BitMemStream impulse)
    {
    }
}
