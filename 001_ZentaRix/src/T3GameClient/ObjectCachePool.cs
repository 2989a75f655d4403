/*
 * Keeps objects under string keys so a caller can take one back instead of building a new one, and
 * keeps the pool within two caps. AddCache files each object twice: in its key's list and at the
 * tail of one age list. TryHitCache and Update take an entry out of both places, so the two always
 * hold the same entries. Nothing but Update trims the pool down to mMaxTotal, so it has to be
 * called regularly for that cap to hold.
 */
using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// Keyed cache of reusable objects. A key holds at most mMaxPerKey objects (AddCache refuses
    /// more); past mMaxTotal objects in all, Update hands the oldest ones to the releaser, one a
    /// call, and ClearAllCache hands over all of them.
    /// </summary>
    public class ObjectCachePool
    {
        /// <summary>
        /// Calls every handle registered with RegisterRelease, in the order they were registered,
        /// for each object the pool lets go; with no handle registered, Release does nothing.
        /// </summary>
        public class CacheReleaser
        {
            public delegate void ReleaseCacheHandle(System.Object obj);

            private ReleaseCacheHandle mReleaseHandle;

            public void RegisterRelease(ReleaseCacheHandle handle)
            {
                mReleaseHandle += handle;
            }

            public void Release(System.Object obj)
            {
                if (mReleaseHandle != null)
                {
                    mReleaseHandle(obj);
                }
            }
        }

        private class CacheEntry
        {
            public string mKey;
            public System.Object mObject;
        }

        private CacheReleaser mReleaser;
        private int mMaxPerKey;
        private int mMaxTotal;
        private Dictionary<string, List<CacheEntry>> mCaches = new Dictionary<string, List<CacheEntry>>();
        // Every cached entry, oldest first.
        private LinkedList<CacheEntry> mAgeList = new LinkedList<CacheEntry>();

        public ObjectCachePool(CacheReleaser releaser, int maxPerKey, int maxTotal)
        {
            mReleaser = releaser;
            mMaxPerKey = maxPerKey;
            mMaxTotal = maxTotal;
        }

        public bool AddCache(string key, System.Object obj)
        {
            List<CacheEntry> list;
            // The key's list is created even when this add is then refused, and lists are never
            // taken out of mCaches once they are empty.
            if (!mCaches.TryGetValue(key, out list))
            {
                list = new List<CacheEntry>();
                mCaches[key] = list;
            }
            // With mMaxPerKey 3 and three entries already under the key, a fourth add returns
            // false and the caller keeps the object; the total cap is not checked here.
            if (list.Count >= mMaxPerKey)
            {
                return false;
            }
            CacheEntry entry = new CacheEntry();
            entry.mKey = key;
            entry.mObject = obj;
            list.Add(entry);
            mAgeList.AddLast(entry);
            return true;
        }

        public System.Object TryHitCache(string key)
        {
            List<CacheEntry> list;
            if (!mCaches.TryGetValue(key, out list) || list.Count == 0)
            {
                return null;
            }
            // Gives back the newest entry of the key, so each key's list works as a stack;
            // removing the entry from mAgeList searches that whole list.
            CacheEntry entry = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            mAgeList.Remove(entry);
            return entry.mObject;
        }

        public int GetCacheCount(string key)
        {
            List<CacheEntry> list;
            if (!mCaches.TryGetValue(key, out list))
            {
                return 0;
            }
            return list.Count;
        }

        public void Update()
        {
            // With mMaxTotal 10 and 13 entries, the next three calls each drop the oldest entry,
            // whatever its key, and later calls return at once.
            if (mAgeList.Count <= mMaxTotal)
            {
                return;
            }
            CacheEntry oldest = mAgeList.First.Value;
            mAgeList.RemoveFirst();
            // The entry is found in its key's list by reference, since CacheEntry does not
            // override equality.
            mCaches[oldest.mKey].Remove(oldest);
            if (mReleaser != null)
            {
                mReleaser.Release(oldest.mObject);
            }
        }

        public void ClearAllCache()
        {
            // Objects are released oldest first, and then both collections are emptied.
            foreach (CacheEntry entry in mAgeList)
            {
                if (mReleaser != null)
                {
                    mReleaser.Release(entry.mObject);
                }
            }
            mAgeList.Clear();
            mCaches.Clear();
        }
    }
}
