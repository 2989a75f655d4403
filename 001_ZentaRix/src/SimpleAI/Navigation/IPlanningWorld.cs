namespace SimpleAI.Navigation
{
    /// <summary>
    /// Graph searched by the path planner, with every node addressed by an integer index.
    /// </summary>
    public interface IPlanningWorld
    {
        // Fills the neighbor indices of the given node and returns their count.
        int GetNeighbors(int index, ref int[] neighbors);

        int GetNumNodes();

        // Estimated cost between two nodes.
        float GetHCost(int startNodeIndex, int destNodeIndex);

        // Actual cost between two nodes.
        float GetGCost(int startNodeIndex, int destNodeIndex);

        bool IsNodeBlocked(int index);
    }
}
