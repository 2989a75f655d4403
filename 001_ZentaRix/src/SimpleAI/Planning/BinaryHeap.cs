/*
 * Keeps the items in one List laid out as an implicit binary tree: the children of index i sit at
 * 2i+1 and 2i+2, and no parent compares greater than its children, so index 0 always holds a
 * smallest item. Add appends at the end and sifts up. Both removals move the last item into the
 * freed slot and sift it in both directions. All state lives in that single list.
 */
namespace SimpleAI.Planning
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Min-heap: Remove() takes out the smallest item (by CompareTo). Remove(item) takes out a
    /// given item wherever it stands.
    /// </summary>
    public class BinaryHeap<T> where T : IComparable<T>
    {
        private List<T> m_items = new List<T>();

        public int Count
        {
            get { return this.m_items.Count; }
        }

        public int Capacity
        {
            get { return this.m_items.Capacity; }
            set { this.m_items.Capacity = value; }
        }

        public void Clear()
        {
            this.m_items.Clear();
        }

        public void Add(T item)
        {
            this.m_items.Add(item);
            this.SiftUp(this.m_items.Count - 1);
        }

        public T Remove()
        {
            if (this.m_items.Count == 0)
            {
                // With no items, default(T) comes back instead of an exception.
                return default(T);
            }
            T top = this.m_items[0];
            this.RemoveAt(0);
            return top;
        }

        public void Remove(T item)
        {
            // IndexOf scans linearly and finds the first match by Equals; an item that is not
            // present is ignored.
            int index = this.m_items.IndexOf(item);
            if (index >= 0)
            {
                this.RemoveAt(index);
            }
        }

        private void RemoveAt(int index)
        {
            int last = this.m_items.Count - 1;
            // The moved last item may be smaller than its new parent or larger than a child, so
            // both sifts run, and at most one of them moves it. When the freed slot was the last
            // one, the list has shrunk past index and no sift happens.
            this.m_items[index] = this.m_items[last];
            this.m_items.RemoveAt(last);
            if (index < this.m_items.Count)
            {
                this.SiftUp(index);
                this.SiftDown(index);
            }
        }

        private void SiftUp(int index)
        {
            while (index > 0)
            {
                // Example: indexes 5 and 6 both have parent (5-1)/2 = (6-1)/2 = 2.
                int parent = (index - 1) / 2;
                if (this.m_items[index].CompareTo(this.m_items[parent]) >= 0)
                {
                    break;
                }
                this.Swap(index, parent);
                index = parent;
            }
        }

        private void SiftDown(int index)
        {
            int count = this.m_items.Count;
            while (true)
            {
                int left = index * 2 + 1;
                if (left >= count)
                {
                    break;
                }
                int smallest = left;
                int right = left + 1;
                if (right < count && this.m_items[right].CompareTo(this.m_items[left]) < 0)
                {
                    smallest = right;
                }
                // A tie stops the sift, so equal items are never swapped.
                if (this.m_items[smallest].CompareTo(this.m_items[index]) >= 0)
                {
                    break;
                }
                this.Swap(index, smallest);
                index = smallest;
            }
        }

        private void Swap(int a, int b)
        {
            T tmp = this.m_items[a];
            this.m_items[a] = this.m_items[b];
            this.m_items[b] = tmp;
        }
    }
}
