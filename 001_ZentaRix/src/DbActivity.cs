using Common;
using ZenraLix;

/// <summary>
/// One activity entry of the server's database branch, as DbTeamPvE is for team PvE. Every getter
/// reads the current database value.
/// </summary>
class DbActivity
{
    private long mTypeLeaf;
    private long mTimesLeaf;
    private long mMaxTimesLeaf;

    /// <summary>
    /// Resolves the entry's leaves under its branch.
    /// </summary>
    public void Build(long branch)
    {
        mTypeLeaf = DBRoot.Instance.GetLeaf(branch, ":TYPE");
        mTimesLeaf = DBRoot.Instance.GetLeaf(branch, ":CURTIMES");
        mMaxTimesLeaf = DBRoot.Instance.GetLeaf(branch, ":MAXTIMES");
    }

    public EActivityType GetActType()
    {
        return (EActivityType)DBRoot.Instance.GetValue32(mTypeLeaf);
    }

    /// <summary>
    /// Times the player has taken part.
    /// </summary>
    public uint GetTimes()
    {
        return (uint)DBRoot.Instance.GetValue32(mTimesLeaf);
    }

    /// <summary>
    /// Times the player may take part.
    /// </summary>
    public uint GetMaxTimes()
    {
        return (uint)DBRoot.Instance.GetValue32(mMaxTimesLeaf);
    }
}
