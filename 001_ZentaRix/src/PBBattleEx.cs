/// <summary>
/// A cross-server group battle from the server's list, with the weight CrossGroupManager sorts the
/// list by.
/// </summary>
public class PBBattleEx
{
    public ZentaRix.PBBattle mBattle;
    public int mWeight;
}
