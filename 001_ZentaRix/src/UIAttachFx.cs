/*
 * Pooled record pairing a particle instance with its remaining lifetime, which Update counts down
 * and isTimeOut reports as expired at zero or below. Clear and Reset both empty it.
 */
using System;
using UnityEngine;
using T3GameClient;


/// <summary>
///  挂载在界面上的特效及其剩余时间
/// </summary>
public class UIAttachFx : IDisposable , IPooledObjSupporter  {

    public ParticleInstance particleInstance = null;
    public float remainTime = 0.0f;

    /// <summary>
    /// 清理资源的方法
    /// </summary>
    public void Clear()
    {
        particleInstance = null;
        remainTime = 0.0f;
    }

    /// <summary>
    /// 重置的方法
    /// </summary>
    public void Reset()
    {
        particleInstance = null;
        remainTime = 0.0f;
    }

    public void Dispose()
    {

    }

    public void Update(float delta)
    {
        remainTime -= delta;
    }

    public bool isTimeOut()
    {
        return (remainTime <= 0.0f);
    }

}
