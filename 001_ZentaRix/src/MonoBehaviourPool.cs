using System;
using UnityEngine;

/// <summary>
/// Pool of behaviours of one type, each on its own child object of the pool's parent (named after
/// the pool and a number). Renting and giving back are ObjectPool's; behaviours are made by
/// AddComponent, so creation arguments are not used.
/// </summary>
public class MonoBehaviourPool : T3GameClient.ObjectPool
{
    private Type mType;
    private GameObject mParent;
    private string mName;
    private int mCreatedCount;

    public void Initialize(Type type, object[] createArgs, int initCount, int maxCount, GameObject parent, string name)
    {
        mType = type;
        mParent = parent;
        mName = name;
        mCreatedCount = 0;
        Initialize(type, createArgs, initCount, maxCount);
    }

    protected override object CreateObject()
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
