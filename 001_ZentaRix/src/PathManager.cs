/*
 * Runs at most one path search at a time and spreads it over frames. MoveToPosition starts an
 * AStarPlannerEx plan, and Update, called each frame, advances it by m_maxNumberOfCyclesPerPlanner
 * cycles. When the plan finishes, Update turns its grid node indices into world positions through
 * SimpleWorld, smooths them, and passes them to the callbacks. OnFindWayOnce is a one-shot
 * subscriber that is cleared after it fires and receives null on failure; OnFindWay and
 * OnFindFailed stay registered. The begin and end points, and the flying state at the start, are
 * kept so that a change in flying state can restart the same request.
 */
using UnityEngine;
using T3GameClient;


/// <summary>
/// 寻路管理器类。
/// 用法：单例。
/// </summary>
class PathManager : Singleton<PathManager>
{




    // pathFinder event
    public delegate void FindTheWay(Vector3[] pathPos);              // 路径查找成功
    public delegate void FindFailed();                               // 路径查找失败
    /// <summary>
    /// One-shot listener: Update sets it to null after calling it once, whether the search succeeds
    /// or fails.
    /// </summary>
    public event FindTheWay OnFindWayOnce = null;                   
    public FindTheWay OnFindWay = null;
    public FindFailed OnFindFailed = null;
    // pathFinding 使用状态(是否正在寻路中）
    private bool mIsFindingWay = false;  
    /// <summary>
    /// Value of SimpleWorld.Flying when the current search began. The planner decides which nodes
    /// are blocked using Flying, so a change in it invalidates the running search.
    /// </summary>
    private bool mFlyFindWay=false;


    // 记录本次寻路的起点和终点，飞行状态改变时用来重新寻路
    private Vector3 mBeginPos = Vector3.zero;
    private Vector3 mEndPos = Vector3.zero;
    public  bool FlyFindWay
    {
        get { return mFlyFindWay; }
        set { mFlyFindWay = value; }
    }

    // path finder
    public int m_maxNumberOfCyclesPerPlanner = 50;

    // path finder with new AStar
    private SimpleAI.Planning.AStarPlannerEx mPathPanner = new SimpleAI.Planning.AStarPlannerEx();

    public void MoveToPosition(Vector3 beginPos, Vector3 endPos)
    {
        // 如果正在查找路径
        if (mIsFindingWay)
        {
            // A request that arrives while a search is running is dropped, not queued.
            return;
        }
        mFlyFindWay = SimpleWorld.Flying;
        //记录小乌上次所飞的高度状态

        mBeginPos = beginPos;
        mEndPos = endPos;
        // If either point has no grid index, the planner is marked failed at once, and the next
        // Update reports the failure.
        mPathPanner.StartANewPlan(beginPos, endPos);
        mIsFindingWay = true;                                           
    }

    /// <summary>
    /// 启动寻路，以固定每帧消耗计算次数
    /// </summary>
    public void Update()
    {
        if (!mIsFindingWay) return;
        if(SimpleWorld.Flying != mFlyFindWay)
        { //如果飞行状态突然改变的话（这种情况发生在角色处于scene node的过程中）。需要重新计算一次route直接
            //重置状态标记
            mIsFindingWay = false;
            // The flag is cleared first because MoveToPosition ignores calls while a search is
            // running.
            MoveToPosition(mBeginPos, mEndPos);
            return;
        }

        mPathPanner.Update(m_maxNumberOfCyclesPerPlanner);
        if(mPathPanner.HasPlanFailed())
        {
            // The flag is cleared before the callbacks run, so a failure handler may start a new
            // search.
            mIsFindingWay = false;
            if (OnFindFailed != null)
                OnFindFailed();
            if (OnFindWayOnce != null)
            {
                // Null tells the one-shot subscriber that no path was found.
                OnFindWayOnce(null);
                OnFindWayOnce = null;
            }
        }
        else if(mPathPanner.HasPlanSucceeded())
        {
            if (OnFindWayOnce != null)
            {
                //计算贝塞尔路径点,如果有需要的话
                OnFindWayOnce(GetSmoothPath());
                OnFindWayOnce = null;
            }
            if (OnFindWay != null)
                OnFindWay(GetSmoothPath());
            // The flag is still set while the success callbacks run, so MoveToPosition called from
            // inside one of them is ignored.
            mIsFindingWay = false;
        }
    }

    /// <summary>
    /// 计算粗略的路径点
    /// </summary>
    private Vector3[] GetRoughPath()
    {
        // The solution runs from the start node to the goal node, so the returned array keeps that
        // order.
        System.Collections.Generic.List<SimpleAI.Planning.PathNode> paths = mPathPanner.Solution;
        int count = paths.Count;
        Vector3[] retPath = new Vector3[count];
        for (int i = 0; i < count; ++i)
        {
            Vector3 pos = SimpleWorld.GetInstance().GetPosByIndex(paths[i].Index);
            retPath[i] = pos;
        }
        return retPath;
    }
    /// <summary>
    /// 计算平滑的路径点
    /// </summary>
    private Vector3[] GetSmoothPath()
    {
        return SimpleWorld.GetInstance().GetSmoothPath(GetRoughPath());
    }
}
