/*
 * Hands out AttachedFX objects from one shared object pool and takes them back by hash code;
 * BuffFX.Clear clears each effect before returning it.
 */
using UnityEngine;


public class CAttachedFxManager : T3GameClient.Singleton<CAttachedFxManager>
{
    T3GameClient.ObjectPool mAttachedFxPool = new T3GameClient.ObjectPool();

    public CAttachedFxManager()
    {
        mAttachedFxPool.Initialize(typeof(AttachedFX), null, 20, 400);
    }

    public AttachedFX CreateAttachedFx()
    {
        return mAttachedFxPool.RentObject() as AttachedFX;
    }

    public void DestroyAttachedFx(AttachedFX afx)
    {
        mAttachedFxPool.GiveBackObject(afx.GetHashCode());
    }
}
