using System;
using System.Collections.Generic;
using System.Reflection;

namespace T3GameClient
{
    /// <summary>
    /// Pool of objects of one type. Initialize makes the first ones; RentObject hands out a free
    /// one (making a new one while fewer than the maximum exist, else null); GiveBackObject takes
    /// one back by its hash code and resets it for the next renter.
    /// </summary>
    public class ObjectPool
    {
        private Type mType;
        private object[] mCreateArgs;
        private int mMaxCount;
        private int mInitCount;
        private Stack<object> mFreeObjects = new Stack<object>();
        private Dictionary<int, object> mRentedObjects = new Dictionary<int, object>();

        public void Initialize(Type type, object[] createArgs, int initCount, int maxCount)
        {
            mType = type;
            mCreateArgs = createArgs;
            mMaxCount = maxCount;
            mInitCount = initCount;
            RestPool();
        }

        /// <summary>
        /// Starts the pool over: every object it handed out or kept is forgotten and the first
        /// ones are made again.
        /// </summary>
        public void RestPool()
        {
            mFreeObjects.Clear();
            mRentedObjects.Clear();
            for (int i = 0; i < mInitCount && i < mMaxCount; ++i)
            {
                mFreeObjects.Push(CreateObject());
            }
        }

        public object RentObject()
        {
            object obj = null;
            if (mFreeObjects.Count > 0)
            {
                obj = mFreeObjects.Pop();
            }
            else if (mFreeObjects.Count + mRentedObjects.Count < mMaxCount)
            {
                obj = CreateObject();
            }
            if (obj != null)
            {
                mRentedObjects[obj.GetHashCode()] = obj;
            }
            return obj;
        }

        public void GiveBackObject(int hashCode)
        {
            object obj;
            if (!mRentedObjects.TryGetValue(hashCode, out obj))
            {
                return;
            }
            mRentedObjects.Remove(hashCode);
            IPooledObjSupporter supporter = obj as IPooledObjSupporter;
            if (supporter != null)
            {
                supporter.Reset();
            }
            mFreeObjects.Push(obj);
        }

        protected virtual object CreateObject()
        {
            return Activator.CreateInstance(mType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, mCreateArgs, null);
        }
    }
}
