using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of behaviours of one type, each on its own child object of the pool's parent (named after
/// the pool and a number). Initialize makes the first ones; RentObject hands out a free one,
/// making a new one while fewer than the maximum exist, else null; GiveBackObject takes one back
/// by its hash code. Behaviours are made by AddComponent, so creation arguments are not used.
/// </summary>
public class MonoBehaviourPool
{
    private Type mType;
    private int mMaxCount;
    private GameObject mParent;
    private string mName;
    private int mCreatedCount;
    private Stack<Component> mFreeObjects = new Stack<Component>();
    private Dictionary<int, Component> mRentedObjects = new Dictionary<int, Component>();

    public void Initialize(Type type, object[] createArgs, int initCount, int maxCount, GameObject parent, string name)
    {
        mType = type;
        mMaxCount = maxCount;
        mParent = parent;
        mName = name;
        mCreatedCount = 0;
        mFreeObjects.Clear();
        mRentedObjects.Clear();
        for (int i = 0; i < initCount && i < maxCount; ++i)
        {
            mFreeObjects.Push(CreateObject());
        }
    }

    public object RentObject()
    {
        Component obj = null;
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
        Component obj;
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

    private Component CreateObject()
    {
        GameObject go = new GameObject(mName + mCreatedCount);
        mCreatedCount++;
        if (mParent != null)
        {
            go.transform.parent = mParent.transform;
        }
        return go.AddComponent(mType);
    }
}
