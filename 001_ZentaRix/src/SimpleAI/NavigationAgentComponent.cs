using UnityEngine;
using SimpleAI.Navigation;

/// <summary>
/// Finds paths for the object it sits on through the path manager. FindPathToPostion asks for a
/// path to a goal and, with a positive interval, asks again that often while the goal stands;
/// every path found goes to findPathSuccessed2 with the terrain it was planned on.
/// </summary>
public class NavigationAgentComponent : MonoBehaviour, IPathAgent
{
    public delegate void FindPathSuccessed2(Vector3[] pathPos, IPathTerrain pathTerrain);

    // One handler for all agents; assigning replaces the one before.
    public static FindPathSuccessed2 findPathSuccessed2 = null;

    private bool m_hasGoal = false;
    private Vector3 m_goalPos = Vector3.zero;
    private float m_replanInterval = 0f;
    private float m_timeSinceRequest = 0f;

    public void FindPathToPostion(Vector3 goalPos, float replanInterval)
    {
        m_hasGoal = true;
        m_goalPos = goalPos;
        m_replanInterval = replanInterval;
        RequestPath();
    }

    private void RequestPath()
    {
        m_timeSinceRequest = 0f;
        PathManagerComponent pathManager = PathManagerComponent.Instance;
        if (pathManager == null)
        {
            return;
        }
        pathManager.CancelRequests(this);
        pathManager.RequestPathPlan(GetPathAgentFootPos(m_goalPos), m_goalPos, this);
    }

    void Update()
    {
        if (!m_hasGoal || m_replanInterval <= 0f)
        {
            return;
        }
        m_timeSinceRequest += Time.deltaTime;
        if (m_timeSinceRequest >= m_replanInterval)
        {
            RequestPath();
        }
    }

    public Vector3 GetPathAgentFootPos(Vector3 goalPos)
    {
        return transform.position;
    }

    public void OnPathAgentRequestSucceeded(IPathRequestQuery request)
    {
        PathManagerComponent pathManager = PathManagerComponent.Instance;
        if (pathManager == null || pathManager.m_pathTerrainComponent == null)
        {
            return;
        }
        IPathTerrain terrain = pathManager.m_pathTerrainComponent;
        Vector3[] pathPos = request.GetSolutionPath(terrain);
        if (findPathSuccessed2 != null)
        {
            findPathSuccessed2(pathPos, terrain);
        }
    }

    /// <summary>
    /// A goal that cannot be reached is given up: no more asking again.
    /// </summary>
    public void OnPathAgentRequestFailed()
    {
        m_hasGoal = false;
    }
}
