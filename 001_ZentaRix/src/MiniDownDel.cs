/*
 * Tracks one batch of downloads. The constructor keeps the caller's list of items and drops any
 * null entries from it, and each later OnDataComplete call removes one finished item. When the
 * last item is removed, the stored callback runs once with the saved arguments. MiniUpdateRegister
 * is then asked to drop this batch by its id, and that request calls back into UnRegisterComplete
 * and Clear here.
 */
using Common;
using System;
using System.Collections.Generic;


public class MiniDownDel
{
    //注册id
    protected ulong mRegisterId;
    //全部下载完成执行的方法
    protected MiniUpdateRegister.ParamDele onCompleteFun;
    //全部下载完成执行方法的参数
    protected object[] mParamObjs;
    //每一项任务
    protected List<DataInfo> mRegData = new List<DataInfo>();

    /// <summary>
    /// 构造
    /// </summary>
    public MiniDownDel(List<DataInfo> dataList, MiniUpdateRegister.ParamDele fun,ulong registerId, params object[] paramObjs)
    {
        //命名
        this.mRegData = dataList;
        //注册方法
        onCompleteFun = fun;
        //注册id
        mRegisterId = registerId;
        //注册方 方法参数
        mParamObjs = paramObjs;
        //清空无效数据
        DisposeData();
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    public void Clear()
    {
        //清空无效数据
        if (mRegData != null)
        {
            //清空
            mRegData.Clear();
        }
        //移除方法
        onCompleteFun = null;
    }

    /// <summary>
    /// 清空无效数据
    /// </summary>
    protected void DisposeData()
    {
        //请求下载内容为空
        if (mRegData == null)
        {
            return;
        }

        //递减循环
        for (int i = mRegData.Count; i > 0; i--)
        {
            // Walking from the end keeps the lower indexes valid after RemoveAt. For [a, null,
            // null], i=3 and i=2 remove indexes 2 and 1, then i=1 keeps a.
            if (mRegData[i - 1] == null)
            {
                mRegData.RemoveAt(i - 1);
            }
        }
    }

    /// <summary>
    /// 数据下载完成
    /// </summary>
    /// <param name="dataInfo"></param>
    public void OnDataComplete(DataInfo dataInfo)
    {
        //下载项不存在
        if (dataInfo == null)
        {
            return;
        }
        //不是这一轮的下载项
        if (!mRegData.Contains(dataInfo))
        {
            // Items that are not in this batch, or were already removed, are ignored, so a
            // repeated notice for the same item cannot fire the callback a second time.
            return;
        }

        //移除下载项
        mRegData.RemoveAll(d => EqualityComparer<DataInfo>.Default.Equals(d, dataInfo));

        //保存数据还有下载项
        if (mRegData.Count > 0)
        {
            // RemoveAll drops every copy of the item, so a list holding the same item twice
            // finishes after a single notice. While any item remains, the batch keeps waiting.
            return;
        }

        //做一些后续处理
        if (onCompleteFun != null)
        {
            try
            {
                onCompleteFun(mParamObjs);
            }
            catch (System.Exception err)
            {
                // An exception from the callback is logged and swallowed, so the batch is still
                // unregistered below.
                DebugLog.LogError(err.ToString());
            }
        }

        //移除方法
        onCompleteFun = null;
        //移除同轮下载项和下载激励
        MiniUpdateRegister.GetInstance().UnRegisterComplete(mRegisterId);
    }

    /// <summary>
    /// 执行移除请求
    /// </summary>
    public void UnRegisterComplete()
    {
        //下载请求数据为空或count小于1
        if (mRegData == null || mRegData.Count < 1)
            return;

        //遍历下载数据
        for (int i = 0; i < mRegData.Count; ++i)
        {
            //移除这一轮的下载数据注册任务
            MiniUpdateRegister.GetInstance().RemoveDelegate(mRegData[i], OnDataComplete);
        }
    }
}
