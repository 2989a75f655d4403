/*
 * Keeps one current EPerformanceState and tells registered BusyStateChange handlers about each
 * change, passing the new state and then the old one. Handlers are added and removed through the
 * register and unregister methods, which ignore null.
 */
using UnityEngine;

using T3GameClient;

/// <summary>
/// 性能状态管理
/// </summary>
public class PerformanceStateMgr : Singleton<PerformanceStateMgr>
{
    public delegate void BusyStateChange(EPerformanceState curState, EPerformanceState oldState);


    protected EPerformanceState mState;
    public EPerformanceState currentState
    {
        get
        {
            return mState;
        }
        set
        {
            // Assigning the same state does nothing, so subscribers only hear about real
            // transitions.
            if (mState == value)
                return;

            // 记录下老状态
            EPerformanceState oldState = mState;
            // The state is stored before notifying, so handlers reading currentState see the new
            // value, and it stays set even if a handler throws.
            mState = value;
            // 状态变更通知
            try
            {
                if (onChange != null)
                    onChange(mState, oldState);
            }
            catch (System.Exception e)
            {
                // The exception is logged and swallowed. A multicast call stops at the first
                // handler that throws, so handlers after it get no call for this change.
                Common.DebugLog.LogWarning(e.ToString());
            }
        }
    }

    #region 忙碌状态变化处理

    /// <summary>
    /// 忙碌状态变化回调
    /// </summary>
    protected event BusyStateChange onChange;

    /// <summary>
    /// 注册忙碌状态变化
    /// </summary>
    /// <param name="fun"></param>
    public void RegisterBusyStateChangeDelegate(BusyStateChange fun)
    {
        if (fun == null)
            return;
        try
        {
            onChange += fun;
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// 取消注册忙碌状态变化
    /// </summary>
    /// <param name="fun"></param>
    public void UnRegisterBusyStateChangeDelegate(BusyStateChange fun)
    {
        if (fun == null)
            return;
        try
        {
            onChange -= fun;
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogWarning(e.ToString());
        }
    }

    #endregion

}
