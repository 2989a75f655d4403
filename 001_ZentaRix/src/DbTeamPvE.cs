/*
 * Wraps one branch of the server data tree that describes a multi-player PvE activity. Build must
 * run first: it resolves leaf handles for sheet id, current and maximum times, buy price and id
 * under the given branch, and it registers an observer on that branch. The getters then read
 * current values through those handles on every call, and any change under the branch raises
 * GEPVEChanged carrying the sheet id.
 */
using Common;
using BellaZo;
using ZenraLix;
using T3GameClient; 

class DbTeamPvE
{
    private long mSheetLeaf;
    private long mTimesLeaf;
    private long mMaxTimesLeaf;
    private long mBuyPriceLeaf;
    private long mIDLeaf;
    CommonObserver observer = new CommonObserver();

    /// <summary>
    /// 组建多人活动对象
    /// </summary>
    /// <param name="branch"></param>
    public void Build( long branch )
    {
        mSheetLeaf = DBRoot.Instance.GetLeaf(branch, ":SHEET");
        mTimesLeaf = DBRoot.Instance.GetLeaf(branch, ":CURTIMES");
        mMaxTimesLeaf = DBRoot.Instance.GetLeaf(branch, ":MAXTIMES");
        mBuyPriceLeaf = DBRoot.Instance.GetLeaf(branch, ":BUY_PRICE");
        mIDLeaf = DBRoot.Instance.GetLeaf(branch, ":ID");
        //观察者
        DBRoot.Instance.AddBranchObserver(branch, observer);
        observer.OnUpdateChanges = new CommonObserver.UpdateChanges(OnUpdateChanges);
    }

    /// <summary>
    /// 多人活动的SheetId
    /// </summary>
    /// <returns></returns>
    public uint GetSheetId()
    {
        // Each getter reads the leaf's 32-bit value at call time and casts it to uint, so nothing
        // is cached here.
        return (uint)DBRoot.Instance.GetValue32(mSheetLeaf);
    }

    /// <summary>
    /// 玩家可以参与的剩余次数
    /// </summary>
    /// <returns></returns>
    public uint GetTimes()
    {
        return (uint)DBRoot.Instance.GetValue32(mTimesLeaf);
    }

    /// <summary>
    /// 玩家可以参与的总次数
    /// </summary>
    /// <returns></returns>
    public uint GetMaxTimes()
    {
        return (uint)DBRoot.Instance.GetValue32(mMaxTimesLeaf);
    }

    /// <summary>
    /// 购买次数的价格（钻石）
    /// </summary>
    /// <returns></returns>
    public uint GetBuyPrice()
    {
        return (uint)DBRoot.Instance.GetValue32(mBuyPriceLeaf);
    }

    public uint GetActivityID()
    {
        return (uint)DBRoot.Instance.GetValue32(mIDLeaf);
    }

    private void OnUpdateChanges()
    {
        // AddEvent may return null, in which case no sheet id is attached.
        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEPVEChanged);
        if (eve != null)
        {
            eve.SetID(GameEventID.GEPVEChanged);
            eve.AddParameter(GetSheetId());
        }
    }


    /// <summary>
    /// Falls back to level 100 when no activity sheet matches the current sheet id.
    /// </summary>
    public int GetOpenLevel()
    {
        ActivitySheet activitySheet = SheetManager.Instance.GetActivitySheet(GetSheetId());
        if (null == activitySheet)
            return 100;
        return activitySheet.GetOpenLevel();
    }
}
