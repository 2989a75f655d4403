using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// List that also answers to size (its Count), as the callers read it in tight loops.
    /// </summary>
    public class QuickList<T> : List<T>
    {
        public QuickList()
        {
        }

        public QuickList(int capacity)
            : base(capacity)
        {
        }

        public int size
        {
            get { return Count; }
        }
    }
}
