using System;
using System.Collections;
using System.Collections.Generic;

namespace GalsaTix
{
    /// <summary>
    /// The waiters of each string id, in the order they were inserted.
    /// </summary>
    public class StringCallbacksContainer : IEnumerable<KeyValuePair<UInt32, List<IStringWaitCallback>>>
    {
        private Dictionary<UInt32, List<IStringWaitCallback>> _Callbacks = new Dictionary<UInt32, List<IStringWaitCallback>>();

        public void Insert(UInt32 stringId, ref IStringWaitCallback callback)
        {
            List<IStringWaitCallback> list;
            if (!_Callbacks.TryGetValue(stringId, out list))
            {
                list = new List<IStringWaitCallback>();
                _Callbacks.Add(stringId, list);
            }
            list.Add(callback);
        }

        /// <summary>
        /// The waiters of stringId, or null when it has none.
        /// </summary>
        public List<IStringWaitCallback> Find(UInt32 stringId)
        {
            List<IStringWaitCallback> list;
            _Callbacks.TryGetValue(stringId, out list);
            return list;
        }

        /// <summary>
        /// Drops every waiter of stringId.
        /// </summary>
        public void Erase(UInt32 stringId)
        {
            _Callbacks.Remove(stringId);
        }

        public IEnumerator<KeyValuePair<UInt32, List<IStringWaitCallback>>> GetEnumerator()
        {
            return _Callbacks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
