namespace SimpleAI.Planning
{
    /// <summary>
    /// Test the planner applies to each node it closes; true ends the plan with success.
    /// </summary>
    public abstract class SuccessCondition
    {
        public abstract bool Evaluate(PathNode currentNode);
    }
}
