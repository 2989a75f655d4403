/*
 * Passes download-completion notices on to batches of waiting items. RegisterDownDel wraps a list
 * of items and a callback in a MiniDownDel under a fresh id, and it subscribes that batch's
 * OnDataComplete to each item. OnDataUpdated takes one finished item, removes its subscriber list
 * and calls each subscriber. When a batch has seen all its items it calls UnRegisterComplete,
 * which drops the batch and unsubscribes it, through RemoveDelegate, from any items still pending.
 * State is shared in two dictionaries: batches keyed by id, and subscriber lists keyed by item.
 */
using Common;
using System;
using System.Collections.Generic;
using T3GameClient;


/// <summary>
/// 下载任务的Id及下载完成后执行的方法
/// </summary>
public class MiniUpdateRegister : Singleton<MiniUpdateRegister>
{
    // 文件下载完成回调
    public delegate void DataComplete(DataInfo dataInfo);
    // 下载完成回调
    public delegate void ParamDele(params object[] objs);
    // 下载结束回调
    public delegate void VOIDDele();

    //Id自增
    protected ulong mRegisterId;
    //保存的激励字典
    protected Dictionary<ulong, MiniDownDel> mMiniDelList = new Dictionary<ulong, MiniDownDel>();
    //保存的资源列表
    protected Dictionary<DataInfo, List<DataComplete>> mDelegateList = new Dictionary<DataInfo, List<DataComplete>>();

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Each batch is cleared, which drops its callback, so no callback runs during or after
        // Clear.
        foreach (KeyValuePair<ulong, MiniDownDel> trans in mMiniDelList)
        {
            if (trans.Value == null)
                continue;

            trans.Value.Clear();
        }
        mMiniDelList.Clear();
        mDelegateList.Clear();
    }

    /// <summary>
    /// 下载数据项和完成后的方法
    /// </summary>
    /// <param name="dataList"></param>
    /// <param name="completeFun"></param>
    /// <param name="paramObjs"></param>
    /// <returns></returns>
    public ulong RegisterDownDel(List<DataInfo> dataList, ParamDele completeFun, params object[] paramObjs)
    {
        // Ids are pre-incremented from a counter that starts at 0, so the first valid id is 1, and
        // 0 means nothing was registered.
        ulong registerId = 0;
        //没有下载项  或者完成方法不存在
        if (dataList == null || dataList.Count < 1 || completeFun == null)
        {
            return registerId;
        }

        //id自增
        registerId = ++mRegisterId;
        //依据列表，回调方法和自增长的id生成下载激励
        MiniDownDel miniDel = new MiniDownDel(dataList, completeFun, registerId, paramObjs);

        //下载激励保存到一个字典
        mMiniDelList.Add(registerId, miniDel);

        //遍历下载项列表
        for (int i = 0; i < dataList.Count; i++)
        {
            //如果某一项下载数据不存在 跳过
            DataInfo dataInfo = dataList[i];
            if (dataInfo == null)
            {
                continue;
            }

            //资源
            List<DataComplete> delegateList = null;

            //通过下载数据dataInfo获取资源delegateList（List<DataComplete>类型）
            if (!mDelegateList.TryGetValue(dataInfo, out delegateList))
            {
                //资源不存在时保存一个新的，并保存到资源列表
                delegateList = new List<DataComplete>();
                // A new subscriber list is created the first time any batch subscribes to an item,
                // and later batches append to it. The Contains check below relies on delegate
                // equality of target and method, so one batch subscribes only once per item even
                // when the item is listed twice.
                mDelegateList.Add(dataInfo, delegateList);
            }

            //资源里不包含这个下载项
            if (!delegateList.Contains(miniDel.OnDataComplete))
            {
                //把下载项保存到资源
                delegateList.Add(miniDel.OnDataComplete);
            }
        }

        return registerId;
    }


    /// <summary>
    /// 单个下载项下载完毕 执行委托
    /// </summary>
    /// <param name="dataInfo"></param>
    public void OnDataUpdated(DataInfo dataInfo)
    {
        //没有这个下载项
        if (dataInfo == null)
            return;
        //资源
        List<DataComplete> delegateList = null;
        //下载项获取资源
        if (!mDelegateList.TryGetValue(dataInfo, out delegateList))
        {
            // Items with no subscribers are ignored, including items already reported.
            return;
        }

        //下载项调用过，在资源中移除下载项
        mDelegateList.Remove(dataInfo);


        //遍历资源中下载项
        for (int i = 0; i < delegateList.Count; ++i)
        {
            //下载项指向为空执行
            DataComplete delegateObj = delegateList[i];
            // The entry was removed from the dictionary before this loop. RemoveDelegate calls
            // made by the callbacks for this same item therefore find no list, and they leave the
            // list being walked unchanged. A callback that registers the item again gets a new
            // list.
            if (delegateObj == null)
                continue;
            //下载项执行下载数据方法
            delegateObj(dataInfo);
        }
    }

    /// <summary>
    /// 所下载数据完成调用方法
    /// </summary>
    /// <param name="regId"></param>
    public void UnRegisterComplete(ulong regId)
    {
        //通过id获取下载激励
        MiniDownDel miniDel = null;
        //情况下载激励字典
        if (!mMiniDelList.TryGetValue(regId, out miniDel))
        {
            // Unknown or already removed ids do nothing, so a second call for the same id has no
            // effect.
            return;
        }
        //下载激励字典移除这条下载激励
        mMiniDelList.Remove(regId);

        //下载激励执行下载数据完成方法
        if (miniDel == null)
            return;

        //下载激励 移除同轮下载激励和设置的下载激励
        miniDel.UnRegisterComplete();

        //清空下载激励里的数据
        miniDel.Clear();
    }

    /// <summary>
    /// 移除资源字典下载项
    /// </summary>
    /// <param name="dataInfo"></param>
    /// <param name="fun"></param>
    public void RemoveDelegate(DataInfo dataInfo, DataComplete fun)
    {
        //资源
        List<DataComplete> delegateList = null;
        //下载项获取资源
        if (!mDelegateList.TryGetValue(dataInfo, out delegateList))
            return;
        //已经调用过资源列表包含这个下载项 则移除资源中下载项
        if (delegateList.Contains(fun))
        {
            delegateList.Remove(fun);
        }
        //下载完成移除下载项
        if (delegateList.Count < 1)
        {
            // An item whose last subscriber is gone is dropped, so a later OnDataUpdated for it
            // returns early.
            mDelegateList.Remove(dataInfo);
        }
    }
}
