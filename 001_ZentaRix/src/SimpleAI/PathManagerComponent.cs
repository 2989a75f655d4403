/*
 * Queues path requests from agents and serves them one at a time with a single AStarPlannerEx
 * spread over frames. RequestPathPlan returns a PathRequestQuery that the caller can keep and
 * poll. Update takes the next request, starts a plan and advances it a bounded amount each frame.
 * On completion it stores the result in the query and calls the agent back. CancelRequests removes
 * an agent's waiting and current requests, and Instance finds the component by object name until
 * Awake sets it.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleAI.Navigation;
using SimpleAI.Planning;

/// <summary>
/// Plans paths for agents one request at a time, spending at most m_maxNumberOfCyclesPerPlanner
/// A* expansions a frame, on the terrain given in m_pathTerrainComponent. The agent is told
/// through IPathAgent when its request has succeeded or failed.
/// </summary>
public class PathManagerComponent : MonoBehaviour
{
    /// <summary>
    /// One path request: its end points, its agent and, once planned, the path found.
    /// </summary>
    public class PathRequestQuery : IPathRequestQuery
    {
        private Vector3 m_startPos;
        private Vector3 m_goalPos;
        private IPathAgent m_agent;
        /// <summary>
        /// Holds its own list of the planner's nodes, filled by Complete.
        /// </summary>
        private List<PathNode> m_solution = new List<PathNode>();
        private bool m_completed = false;
        private bool m_succeeded = false;

        public PathRequestQuery(Vector3 startPos, Vector3 goalPos, IPathAgent agent)
        {
            m_startPos = startPos;
            m_goalPos = goalPos;
            m_agent = agent;
        }

        public void Complete(bool succeeded, List<PathNode> solution)
        {
            m_completed = true;
            m_succeeded = succeeded;
            // Cleared first, so a failed plan leaves an empty path even if an earlier one was
            // stored.
            m_solution.Clear();
            if (succeeded && solution != null)
            {
                m_solution.AddRange(solution);
            }
        }

        public List<PathNode> GetSolutionPath()
        {
            return m_solution;
        }

        public Vector3[] GetSolutionPath(IPathTerrain world)
        {
            // Maps each node to its world position by Index; the array is empty when the plan
            // failed or was never completed.
            Vector3[] path = new Vector3[m_solution.Count];
            for (int i = 0; i < m_solution.Count; ++i)
            {
                path[i] = world.GetPathNodePos(m_solution[i].Index);
            }
            return path;
        }

        public Vector3 GetStartPos()
        {
            return m_startPos;
        }

        public Vector3 GetGoalPos()
        {
            return m_goalPos;
        }

        public IPathAgent GetPathAgent()
        {
            return m_agent;
        }

        public bool HasCompleted()
        {
            return m_completed;
        }

        public bool HasSuccessfullyCompleted()
        {
            // Before completion, both this and HasFailed return false.
            return m_completed && m_succeeded;
        }

        public bool HasFailed()
        {
            return m_completed && !m_succeeded;
        }
    }

    private static PathManagerComponent s_instance = null;

    public PathGridComponent m_pathTerrainComponent = null;
    public int m_maxNumberOfCyclesPerPlanner = 50;

    private AStarPlannerEx m_planner = new AStarPlannerEx();
    private Queue<PathRequestQuery> m_requests = new Queue<PathRequestQuery>();
    private PathRequestQuery m_currentRequest = null;

    public static PathManagerComponent Instance
    {
        get
        {
            // Until Awake runs, the object named PathManager is looked up. If none exists, null is
            // returned and the lookup is repeated on the next call.
            if (s_instance == null)
            {
                GameObject go = GameObject.Find("PathManager");
                if (go != null)
                {
                    s_instance = go.GetComponent<PathManagerComponent>();
                }
            }
            return s_instance;
        }
    }

    void Awake()
    {
        // The last instance to awake replaces any earlier one.
        s_instance = this;
    }

    /// <summary>
    /// Planning begins on a later Update, so no agent callback runs during this call.
    /// </summary>
    public PathRequestQuery RequestPathPlan(Vector3 startPos, Vector3 goalPos, IPathAgent agent)
    {
        PathRequestQuery request = new PathRequestQuery(startPos, goalPos, agent);
        m_requests.Enqueue(request);
        return request;
    }

    /// <summary>
    /// Drops the requests of agent that have not been answered yet.
    /// </summary>
    public void CancelRequests(IPathAgent agent)
    {
        // The queue is rebuilt to keep the other requests in order; agents are compared by
        // reference.
        Queue<PathRequestQuery> kept = new Queue<PathRequestQuery>();
        foreach (PathRequestQuery request in m_requests)
        {
            if (request.GetPathAgent() != agent)
            {
                kept.Enqueue(request);
            }
        }
        m_requests = kept;
        if (m_currentRequest != null && m_currentRequest.GetPathAgent() == agent)
        {
            // The planner keeps its half-done plan but nothing reads it. The next Update starts a
            // new plan for the next queued request, and this agent gets no callback.
            m_currentRequest = null;
        }
    }

    void Update()
    {
        if (m_currentRequest == null)
        {
            if (m_requests.Count == 0)
            {
                return;
            }
            // A new plan starts only when none is running, so requests are answered in the order
            // they were queued.
            m_currentRequest = m_requests.Dequeue();
            m_planner.StartANewPlan(m_currentRequest.GetStartPos(), m_currentRequest.GetGoalPos());
        }

        // With the default of 50, a search needing 120 cycles completes on the third Update.
        m_planner.Update(m_maxNumberOfCyclesPerPlanner);
        if (!m_planner.HasPlanCompleted())
        {
            return;
        }

        PathRequestQuery request = m_currentRequest;
        // Cleared before the agent is called, so a callback can queue a new request, which starts
        // on the next Update.
        m_currentRequest = null;
        request.Complete(m_planner.HasPlanSucceeded(), m_planner.Solution);
        IPathAgent agent = request.GetPathAgent();
        if (agent == null)
        {
            // A request with no agent still completes, and only polling the query shows its
            // result.
            return;
        }
        if (request.HasSuccessfullyCompleted())
        {
            agent.OnPathAgentRequestSucceeded(request);
        }
        else
        {
            agent.OnPathAgentRequestFailed();
        }
    }
}
