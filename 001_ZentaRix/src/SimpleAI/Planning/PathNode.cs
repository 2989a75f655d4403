namespace SimpleAI.Planning
{
    using System;

    /// <summary>
    /// One grid cell as the A* planner sees it: its cell index, its costs, the node it was reached
    /// from and its search state. Nodes are ordered by F (the cheapest first) in the open heap.
    /// </summary>
    public class PathNode : IComparable<PathNode>
    {
        public enum eState
        {
            kUnvisited,
            kOpen,
            kClosed,
            kBlocked
        };

        public int Index;
        public float G;
        public float H;
        public float F;
        public PathNode Parent;
        public eState State;

        public void Awake(int index, eState state)
        {
            this.Index = index;
            this.State = state;
            this.G = 0;
            this.H = 0;
            this.F = 0;
            this.Parent = null;
        }

        public int CompareTo(PathNode other)
        {
            return this.F.CompareTo(other.F);
        }
    }
}
