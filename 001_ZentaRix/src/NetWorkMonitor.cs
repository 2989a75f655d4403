/*
 * Tracks the device's network reachability as a singleton. It reads an integer from PluginTool,
 * maps it to NetState and stores it, first in the constructor and then on a timer inside OnUpdate.
 * OnUpdate must be called every frame. When a poll sees a different state, it updates the stored
 * value and then invokes the registered listeners with the new and old states. Exceptions thrown
 * while adding or removing listeners, or thrown by a listener, are logged as warnings and are not
 * passed on.
 */
using System;
using Common;
using T3GameClient;

/// <summary>
/// Netwwork monitor
/// </summary>
public class NetWorkMonitor : Singleton<NetWorkMonitor>
{
    //网络状态
    public enum NetState
    {
        NotReachable                    = 0,//没网络
        ReachableViaCarrierDataNetwork  = 1,//Mobile 网络
        ReachableViaLocalAreaNetwork    = 2,//WIFI 网络
    };
    //网络切换监听
    public delegate void NetworkChange(NetState curState, NetState oldState);
    //当前网络状态
    protected NetState mCurrentNetwork = NetState.NotReachable;
    /// <summary>
    /// Countdown in seconds until the next poll. It starts at 0, so the first OnUpdate that finds
    /// xyjClient.Setting non-null polls at once.
    /// </summary>
    private float m_fUpdateTime = 0;

    public NetWorkMonitor()
    {
        mCurrentNetwork = this.GetCurrentNetState();        
    }

    public NetState currentNetState
    {
        get { return mCurrentNetwork; }
    }

    protected NetState GetCurrentNetState()
    {
        int netState = PluginTool.instance.GetNetState();
        switch(netState)
        {
            case 0:
                return NetState.NotReachable;
            // The plugin's codes do not match the enum's own values: plugin 1 maps to LAN (value
            // 2), and plugin 2 maps to carrier data (value 1). Any other code counts as not
            // reachable.
            case 1:
                return NetState.ReachableViaLocalAreaNetwork;
            case 2:
                return NetState.ReachableViaCarrierDataNetwork;
            default:
                return NetState.NotReachable;
        }
    }

    protected event NetworkChange onChange;
    /// <summary>
    /// 网络状态切换事件监听
    /// </summary>
    /// <param name="fun"></param>
    public void RegisterNetworkChangeDelegate(NetworkChange fun)
    {
        if (fun == null)
        {
            return;
        }
        try
        {
            onChange += fun;
        }
        catch (Exception e)
        {
            Common.DebugLog.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// 删除网络状态切换事件监听
    /// </summary>
    /// <param name="fun"></param>
    public void UnRegisterNetworkChangeDelegate(NetworkChange fun)
    {
        if (fun == null)
        {
            return;
        }
        try
        {
            onChange -= fun;
        }
        catch (Exception e)
        {
            Common.DebugLog.LogWarning(e.ToString());
        }
    }

    //定时更新网络状态
    public void OnUpdate()
    {
        m_fUpdateTime -= UnityEngine.Time.deltaTime;
        // Returns while the countdown is still positive or while Setting is missing. Example: with
        // an interval of 2 and frames of 0.5 s, the countdown goes 1.5, 1.0, 0.5, 0, so the fourth
        // frame polls.
        if (m_fUpdateTime > 0 || xyjClient.Setting == null) //安全起见，小于0.0的调用要不得
            return;
        // The countdown is reset before polling, so a listener that throws does not cause a poll
        // on every frame.
        m_fUpdateTime = xyjClient.Setting.NetWorkStateUpdateTime;
        NetState newState = GetCurrentNetState();
        if (mCurrentNetwork != newState)        
        {
            // The old value is captured before it is overwritten, so listeners receive both the
            // new and the old state.
            NetState oldState = mCurrentNetwork;
            mCurrentNetwork = newState;
            try
            {
                if (onChange != null)
                {
                    onChange(newState, oldState);
                }
            }
            catch (Exception e)
            {
                Common.DebugLog.LogWarning(e.ToString());
            }
        }
    }
}
