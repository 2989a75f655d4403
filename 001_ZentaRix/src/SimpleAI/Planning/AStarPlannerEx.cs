/*
 * Incremental A* search over the SimpleWorld grid, where each node is identified by an integer
 * cell index. StartANewPlan resets all state and puts the start node in the open heap. Update then
 * runs up to a given number of cycles. Each cycle removes the top node from the heap, closes it,
 * checks it against the goal, and opens or re-prices its neighbours. Node objects come from a
 * fixed-size pool, and m_expandedNodes maps each cell to a single node per plan. The status stays
 * kPlanning until a cycle succeeds or fails, and after success Solution holds the path from start
 * to goal.
 */
namespace SimpleAI.Planning
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using T3GameClient;

    public class AStarPlannerEx
    {
        public enum ePlanStatus
        {
            /// <summary>
            /// State before any plan has started; Update does nothing while in this state.
            /// </summary>
            kInvalid = -1,
            kPlanning,
            kPlanSucceeded,
            kPlanFailed
        };

        private ePlanStatus m_planStatus = ePlanStatus.kInvalid;
        /// <summary>
        /// Cap that sizes the heap, the pool and the dictionary. When the expanded-node count or
        /// the open count reaches it, the plan fails.
        /// </summary>
        private int m_maxNumberOfNodes = 6000;
        private BinaryHeap<PathNode> m_openNodes;
        private PathNodePool m_nodePool;
        /// <summary>
        /// Maps a grid index to its pooled node for the current plan. Its count is expected to
        /// equal the pool's active count, which CreateNode checks.
        /// </summary>
        private Dictionary<int, PathNodePool.Node> m_expandedNodes;
        private PathNode m_startNode;
        private PathNode m_goalNode;
        private List<PathNode> m_solution;
        private SuccessCondition m_successCondition;
        private ReachedGoalNode_SuccessCondition m_reachedGoalNodeSuccessCondition;

        public AStarPlannerEx()
        {
            this.m_openNodes = new BinaryHeap<PathNode>();
            this.m_openNodes.Capacity = this.m_maxNumberOfNodes;
            this.m_nodePool = new PathNodePool(this.m_maxNumberOfNodes);
            this.m_expandedNodes = new Dictionary<int, PathNodePool.Node>(this.m_maxNumberOfNodes);
            this.m_solution = new List<PathNode>();
            this.m_reachedGoalNodeSuccessCondition = new ReachedGoalNode_SuccessCondition();
        }

        public bool HasPlanSucceeded()
        {
            return (this.m_planStatus == ePlanStatus.kPlanSucceeded);
        }

        public bool HasPlanFailed()
        {
            return (this.m_planStatus == ePlanStatus.kPlanFailed);
        }

        public bool HasPlanCompleted()
        {
            return (this.m_planStatus == ePlanStatus.kPlanFailed || this.m_planStatus == ePlanStatus.kPlanSucceeded);
        }

        public List<PathNode> Solution
        {
            get { return this.m_solution; }
        }

        /// <summary>
        /// Returns how many cycles actually ran. Example: with a budget of 50 and success on the
        /// 12th cycle, it returns 12. It returns 0 when no plan is in progress.
        /// </summary>
        public int Update(int numCyclesToConsume)
        {
            if (this.m_planStatus != ePlanStatus.kPlanning)
            {
                return 0;
            }

            int i = 0;
            for (; i < numCyclesToConsume; )
            {
                this.m_planStatus = this.RunSingleAStarCycle();
                ++i;
                if (this.m_planStatus == ePlanStatus.kPlanFailed)
                {
                    break;
                }

                if (this.m_planStatus == ePlanStatus.kPlanSucceeded)
                {
                    break;
                }
            }

            return i;
        }

        public void StartANewPlan(Vector3 beginPos, Vector3 endPos)
        {
            int startNodeIndex = 0;
            bool isBlocked = SimpleWorld.GetInstance().IsBlocked(beginPos);
            if (!isBlocked)
            {
                startNodeIndex = SimpleWorld.GetInstance().GetIndexByPos(beginPos);
            }
            else
            {
                // The vector points from the end toward the blocked begin point. SimpleWorld then
                // derives a substitute start from endPos along that direction.
                Vector3 dirBegin2End = beginPos - endPos;
                Vector3 newBeginPos = SimpleWorld.GetInstance().GetFinalPos(endPos, dirBegin2End, dirBegin2End.sqrMagnitude, 1);

                Vector3 difPos = newBeginPos - beginPos;
                // A substitute more than 4 units from the requested start is discarded. Example:
                // if it lands 5 units away, the blocked beginPos itself is used.
                if (difPos.magnitude > 4)
                {
                    newBeginPos = beginPos;
                }
                startNodeIndex = SimpleWorld.GetInstance().GetIndexByPos(newBeginPos);
            }
            int goalNodeindex = SimpleWorld.GetInstance().GetIndexByPos(endPos);
            this.StartANewPlan(startNodeIndex, goalNodeindex);
        }

        public void StartANewPlan(int startNodeIndex, int goalNodeIndex)
        {
            // An index of -1 means the position is not on the grid. The plan fails here without
            // clearing the previous plan's data.
            if (startNodeIndex == -1 || goalNodeIndex == -1)
            {
                this.m_planStatus = ePlanStatus.kPlanFailed;
                return;
            }

            // All four containers are cleared so that pooled nodes from the previous plan are
            // reused and no stale cell mapping survives.
            this.m_nodePool.Clear();
            this.m_openNodes.Clear();
            this.m_solution.Clear();
            this.m_expandedNodes.Clear();

            //Alloate the starting and goal
            this.m_startNode = this.GetNode(startNodeIndex).Item;
            // The goal is not checked here. If its cell is blocked, CreateNode marks it kBlocked,
            // neighbours skip it, and the search can only end in failure.
            this.m_goalNode = this.GetNode(goalNodeIndex).Item;

            this.m_reachedGoalNodeSuccessCondition.Awake(this.m_goalNode);
            this.m_successCondition = this.m_reachedGoalNodeSuccessCondition;

            this.m_startNode.G = 0;
            this.m_startNode.H = SimpleWorld.GetInstance().GetHCost(this.m_startNode.Index, this.m_goalNode.Index);
            this.m_startNode.F = this.m_startNode.G + this.m_startNode.H;
            this.m_startNode.Parent = null;

            // OpenNode sets kOpen regardless of the state, so even a start cell marked kBlocked
            // gets expanded.
            this.OpenNode(this.m_startNode);

            this.m_planStatus = ePlanStatus.kPlanning;
        }

        protected ePlanStatus RunSingleAStarCycle()
        {
            // An empty open set means every reachable node was closed without reaching the goal.
            if (this.m_openNodes.Count == 0)
            {
                return ePlanStatus.kPlanFailed;
            }

            PathNode currentNode = this.m_openNodes.Remove();
            if (currentNode == null)
            {
                return ePlanStatus.kPlanFailed;
            }
            // The node is closed before the goal test, so later neighbour scans skip it.
            this.CloseNode(currentNode);
            if (this.PlanSucceeded(currentNode))
            {
                this.ConstructSolution();
                return ePlanStatus.kPlanSucceeded;
            }

            if (this.PlanFailed(currentNode))
            {
                return ePlanStatus.kPlanFailed;
            }

            int[] neighborNodeIndice = null;
            // SimpleWorld fills the neighbour buffer through ref and returns how many entries to
            // read; entries of -1 are skipped.
            int neighborsCount = SimpleWorld.GetInstance().GetNeighbors(currentNode.Index, ref neighborNodeIndice);
            for (int i = 0; i < neighborsCount; ++i)
            {
                int neighborNodeIndex = neighborNodeIndice[i];
                if (neighborNodeIndex == -1)
                {
                    continue;
                }
                PathNodePool.Node neighborNode = this.GetNode(neighborNodeIndex);


                // This check runs right after GetNode may have allocated a node. When the 6000th
                // node is allocated, the plan fails immediately, so the pool is never asked for
                // more.
                if (m_expandedNodes.Count == this.m_maxNumberOfNodes)
                {
                    return ePlanStatus.kPlanFailed;
                }

                switch (neighborNode.Item.State)
                {
                    case PathNode.eState.kClosed:
                    case PathNode.eState.kBlocked:
                        continue;

                    case PathNode.eState.kUnvisited:
                        this.RecordParentNodeAndPathCosts(neighborNode.Item, currentNode);
                        this.OpenNode(neighborNode.Item);
                        break;

                    case PathNode.eState.kOpen:
                        {
                            float gCost = SimpleWorld.GetInstance().GetGCost(currentNode.Index, neighborNode.Item.Index);
                            float costFromStartToCurrentNodeThruThisPath = currentNode.G + gCost;
                            // Relaxation step. Example: if the current G is 10 and the step cost
                            // is 1.4, the total is 11.4; if the neighbour's G is 12, it is given
                            // the current node as its new parent.
                            if (costFromStartToCurrentNodeThruThisPath < neighborNode.Item.G)
                            {
                                this.RecordParentNodeAndPathCosts(neighborNode.Item, currentNode);
                                // The node's key has changed, so it is removed and added again to
                                // put it back in heap order.
                                this.m_openNodes.Remove(neighborNode.Item);
                                this.m_openNodes.Add(neighborNode.Item);
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            return ePlanStatus.kPlanning;
        }


        /// <summary>
        /// Sets G as the parent's G plus the step cost, H as the estimate from this node to the
        /// goal, and F as G plus H.
        /// </summary>
        protected void RecordParentNodeAndPathCosts(PathNode node, PathNode parentNode)
        {
            node.G = parentNode.G + SimpleWorld.GetInstance().GetGCost(parentNode.Index, node.Index);
            node.H = SimpleWorld.GetInstance().GetHCost(node.Index, this.m_goalNode.Index);
            node.F = node.G + node.H;
            node.Parent = parentNode;
        }

        /// <summary>
        /// Reuses the node already made for this cell in the current plan, or creates one, so each
        /// cell has only one node.
        /// </summary>
        protected PathNodePool.Node GetNode(int nodeIndex)
        {
            PathNodePool.Node node;
            if (!this.m_expandedNodes.TryGetValue(nodeIndex, out node))
            {
                node = this.CreateNode(nodeIndex);
            }
            return node;
        }


        protected bool PlanFailed(PathNode currentNode)
        {
            // The start node is never treated as a failure, even if the open set is full at that
            // moment.
            if (currentNode == this.m_startNode)
            {
                return false;
            }

            if (this.m_openNodes.Count == this.m_maxNumberOfNodes)
            {
                Debug.LogWarning("Pathplan failed because it reached the max node count. Try increasing the Max Number Of Nodes Per Planner variable on the PathManager, through the Inspector window.");
                return true;
            }

            return false;
        }

        protected void ConstructSolution()
        {
            // Walks Parent links from the goal back to the start and inserts each node at the
            // front, so the list ends up ordered from start to goal. If the goal is the start, the
            // loop does not run and the solution is just the start node.
            for (PathNode node = this.m_goalNode; node != this.m_startNode; node = node.Parent)
            {
                this.m_solution.Insert(0, node);
            }

            this.m_solution.Insert(0, this.m_startNode);
        }

        protected bool PlanSucceeded(PathNode currentNode)
        {
            return this.m_successCondition.Evaluate(currentNode);
        }

        protected PathNodePool.Node CreateNode(int nodeIndex)
        {
            // Consistency check between the pool and the dictionary; a mismatch is only logged.
            if (m_nodePool.ActiveCount != m_expandedNodes.Count)
            {
                Debug.LogError("m_nodePool.ActiveCount == " + m_nodePool.ActiveCount + " m_expandedNodes.Count === " + m_expandedNodes.Count);
            }
            PathNodePool.Node node = m_nodePool.Get();
            m_expandedNodes[nodeIndex] = node;
            PathNode.eState type = PathNode.eState.kUnvisited;
            // Blocking depends on the current flying state, which is why PathManager restarts a
            // search when that state changes.
            if (SimpleWorld.GetInstance().IsBlocked(nodeIndex, SimpleWorld.Flying))
            {
                type = PathNode.eState.kBlocked;
            }
            node.Item.Awake(nodeIndex, type);
            if (m_nodePool.ActiveCount != m_expandedNodes.Count)
            {
                Debug.LogError("m_nodePool.ActiveCount == " + m_nodePool.ActiveCount + " m_expandedNodes.Count === " + m_expandedNodes.Count);
            }
            return node;
        }

        protected void OpenNode(PathNode node)
        {
            node.State = PathNode.eState.kOpen;
            this.m_openNodes.Add(node);
        }

        protected void CloseNode(PathNode node)
        {
            node.State = PathNode.eState.kClosed;
        }
    }
}
