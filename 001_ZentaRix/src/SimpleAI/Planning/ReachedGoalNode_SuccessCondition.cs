namespace SimpleAI.Planning
{
    /// <summary>
    /// Succeeds when the planner closes the goal node given to Awake.
    /// </summary>
    public class ReachedGoalNode_SuccessCondition : SuccessCondition
    {
        private PathNode m_goalNode;

        public void Awake(PathNode goalNode)
        {
            this.m_goalNode = goalNode;
        }

        public override bool Evaluate(PathNode currentNode)
        {
            return currentNode == this.m_goalNode;
        }
    }
}
