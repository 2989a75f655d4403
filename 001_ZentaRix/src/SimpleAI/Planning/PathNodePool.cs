namespace SimpleAI.Planning
{
    using System.Collections.Generic;

    /// <summary>
    /// Fixed set of path nodes handed out by Get and all taken back by Clear, so a plan allocates
    /// no nodes once the pool has grown to its size.
    /// </summary>
    public class PathNodePool
    {
        public class Node
        {
            public PathNode Item = new PathNode();
        }

        private List<Node> m_nodes;
        private int m_activeCount = 0;

        public PathNodePool(int size)
        {
            this.m_nodes = new List<Node>(size);
            for (int i = 0; i < size; ++i)
            {
                this.m_nodes.Add(new Node());
            }
        }

        public int ActiveCount
        {
            get { return this.m_activeCount; }
        }

        public Node Get()
        {
            if (this.m_activeCount == this.m_nodes.Count)
            {
                this.m_nodes.Add(new Node());
            }
            Node node = this.m_nodes[this.m_activeCount];
            ++this.m_activeCount;
            return node;
        }

        public void Clear()
        {
            this.m_activeCount = 0;
        }
    }
}
