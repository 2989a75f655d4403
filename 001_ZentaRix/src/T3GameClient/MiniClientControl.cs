using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// State of the mini client, the small install that fetches the rest of its resources while the
/// game runs. bMiniClient is remembered in the player settings (SetMiniClientTag); a full client
/// never waits for resources. Entities that still lack files register the paths they wait for
/// (RegisterUpdateDel, through MiniUpdateRegister, one DataInfo per path) and say which of them
/// to fetch first (AddPriorRes); the background download can be paused and tells its sizes
/// (those of the files the update held back for later, SetDownSize).
/// </summary>
public class MiniClientControl : Singleton<MiniClientControl>
{
    private const string c_MiniClientTagKey = "T3SS.MINICLIENT";

    private bool mMiniClient = false;
    private bool mPause = false;
    private T3_MINI_UPDATE_LIMIT_TYPE mLimit = T3_MINI_UPDATE_LIMIT_TYPE.T3_UPDATE_NONE;
    private ulong mTotalSize = 0;
    private ulong mNeedDownSize = 0;
    private Dictionary<string, DataInfo> mDataInfos = new Dictionary<string, DataInfo>();
    private Dictionary<EResType, List<string>> mPriorRes = new Dictionary<EResType, List<string>>();

    public MiniClientControl()
    {
        mMiniClient = PlayerPrefs.GetInt(c_MiniClientTagKey, 0) != 0;
    }

    public bool bMiniClient
    {
        get { return mMiniClient; }
    }

    public bool pause
    {
        get { return mPause; }
    }

    /// <summary>
    /// How the player chose to fetch the rest.
    /// </summary>
    public T3_MINI_UPDATE_LIMIT_TYPE limit
    {
        get { return mLimit; }
    }

    public ulong totalSize
    {
        get { return mTotalSize; }
    }

    public ulong needDownSize
    {
        get { return mNeedDownSize; }
    }

    /// <summary>
    /// Share of the resources already there, from 0 to 1; 1 when nothing is to be fetched.
    /// </summary>
    public float downProgress
    {
        get
        {
            if (mTotalSize == 0 || mNeedDownSize >= mTotalSize)
            {
                return mTotalSize == 0 ? 1f : 0f;
            }
            return (float)(mTotalSize - mNeedDownSize) / mTotalSize;
        }
    }

    /// <summary>
    /// Bytes of the files held back for later, and of those of them still missing.
    /// </summary>
    public void SetDownSize(ulong totalSize, ulong needDownSize)
    {
        mTotalSize = totalSize;
        mNeedDownSize = needDownSize;
    }

    public void SetMiniClientTag(bool isMiniClient, bool save)
    {
        mMiniClient = isMiniClient;
        if (save)
        {
            PlayerPrefs.SetInt(c_MiniClientTagKey, isMiniClient ? 1 : 0);
        }
    }

    /// <summary>
    /// Takes the saved mini-client tag, unless the server's update control has the mini mode
    /// switched off.
    /// </summary>
    public void LoadMiniClientTag(bool enableMini)
    {
        mMiniClient = enableMini && PlayerPrefs.GetInt(c_MiniClientTagKey, 0) != 0;
    }

    public void ForcePause(bool isPause)
    {
        mPause = isPause;
    }

    /// <summary>
    /// The player agreed to fetch the rest in the background, over any network.
    /// </summary>
    public void SpringBackgroundUpdate()
    {
        mLimit = T3_MINI_UPDATE_LIMIT_TYPE.T3_UPDATE_BACKGROUND;
        mPause = false;
    }

    /// <summary>
    /// The player agreed to fetch the rest in the background, over Wi-Fi only.
    /// </summary>
    public void SpringBackgroundUpdateOnlyWifi()
    {
        mLimit = T3_MINI_UPDATE_LIMIT_TYPE.T3_UPDATE_ONLY_WIFI;
        mPause = false;
    }

    /// <summary>
    /// The player wants the rest at once, in the foreground.
    /// </summary>
    public void ForceUpdate()
    {
        mLimit = T3_MINI_UPDATE_LIMIT_TYPE.T3_UPDATE_FORCE;
        mPause = false;
    }

    /// <summary>
    /// Shows or hides the mini client's download bar ("microclient_panel"); a full client has none.
    /// </summary>
    public void ShowMiniMainUI(bool show)
    {
        if (!mMiniClient || GameUIManager.instance == null)
        {
            return;
        }
        GameUIManager.instance.ShowWindow("microclient_panel", show);
    }

    /// <summary>
    /// Shows or hides the details of the download ("microclient_detail_panel"); a full client has
    /// none.
    /// </summary>
    public void ShowMiniDetailUI(bool show)
    {
        if (!mMiniClient || GameUIManager.instance == null)
        {
            return;
        }
        GameUIManager.instance.ShowWindow("microclient_detail_panel", show);
    }

    /// <summary>
    /// After the configs are loaded: a mini client that still waits for files starts fetching
    /// them; otherwise the update ends (saving the resource version when saveResVer is set).
    /// </summary>
    public void ShowMiniClientUpdateDialog(bool saveResVer)
    {
        if (UpdateControllerEx.instance == null)
        {
            return;
        }
        if (mMiniClient && mDataInfos.Count > 0)
        {
            UpdateControllerEx.instance.DownMiniClient(GetDownList());
            return;
        }
        UpdateControllerEx.instance.UpdateEnd(saveResVer);
    }

    /// <summary>
    /// Has onComplete called once every file in resPaths is there; returns the id for
    /// UnRegisterUpdateDel (0 when there is nothing to wait for).
    /// </summary>
    public ulong RegisterUpdateDel(List<string> resPaths, MiniUpdateRegister.ParamDele onComplete)
    {
        if (resPaths == null || resPaths.Count == 0 || onComplete == null)
        {
            return 0;
        }
        List<DataInfo> dataList = new List<DataInfo>();
        for (int i = 0; i < resPaths.Count; ++i)
        {
            DataInfo dataInfo = GetDataInfo(resPaths[i]);
            if (dataInfo != null && !dataList.Contains(dataInfo))
            {
                dataList.Add(dataInfo);
            }
        }
        return Singleton<MiniUpdateRegister>.GetInstance().RegisterDownDel(dataList, onComplete);
    }

    public void UnRegisterUpdateDel(ulong registerId)
    {
        if (registerId == 0)
        {
            return;
        }
        Singleton<MiniUpdateRegister>.GetInstance().UnRegisterComplete(registerId);
    }

    /// <summary>
    /// Puts resPaths at the head of the queue of files of kind resType to fetch first.
    /// </summary>
    public void AddPriorRes(List<string> resPaths, EResType resType)
    {
        if (resPaths == null)
        {
            return;
        }
        List<string> prior;
        if (!mPriorRes.TryGetValue(resType, out prior))
        {
            prior = new List<string>();
            mPriorRes[resType] = prior;
        }
        for (int i = resPaths.Count - 1; i >= 0; --i)
        {
            string path = resPaths[i];
            if (string.IsNullOrEmpty(path))
            {
                continue;
            }
            prior.Remove(path);
            prior.Insert(0, path);
        }
    }

    /// <summary>
    /// The files waited for, those named to fetch first at the head (kinds in EResType order).
    /// </summary>
    private List<DataInfo> GetDownList()
    {
        List<DataInfo> downList = new List<DataInfo>();
        foreach (EResType resType in System.Enum.GetValues(typeof(EResType)))
        {
            List<string> prior;
            if (!mPriorRes.TryGetValue(resType, out prior))
            {
                continue;
            }
            for (int i = 0; i < prior.Count; ++i)
            {
                DataInfo dataInfo;
                if (mDataInfos.TryGetValue(prior[i], out dataInfo) && !downList.Contains(dataInfo))
                {
                    downList.Add(dataInfo);
                }
            }
        }
        foreach (DataInfo dataInfo in mDataInfos.Values)
        {
            if (!downList.Contains(dataInfo))
            {
                downList.Add(dataInfo);
            }
        }
        return downList;
    }

    private DataInfo GetDataInfo(string resPath)
    {
        if (string.IsNullOrEmpty(resPath))
        {
            return null;
        }
        DataInfo dataInfo;
        if (!mDataInfos.TryGetValue(resPath, out dataInfo))
        {
            dataInfo = new DataInfo();
            dataInfo.mDataPath = resPath;
            mDataInfos[resPath] = dataInfo;
        }
        return dataInfo;
    }
}
