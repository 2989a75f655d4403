using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The update step of the mini client (the small install that fetches the rest later). Holds
/// only what UpdateControllerEx calls; it runs only when MiniClientControl.bMiniClient is set.
/// </summary>
public class MiniClientUpdater
{
    private static MiniClientUpdater mInstance = null;

    // Set once the mini conf is loaded; without it a mini client downloads like a full one.
    public bool updateSucceed = false;

    // The mini conf: path prefixes of the resources that a mini client leaves to fetch later.
    private List<string> mLaterPaths = new List<string>();
    // The files of the server list held back by CheckUpdateRes and not yet on this client; null
    // until the server list has been checked in this run.
    private List<DataInfo> mLaterData = null;

    public static MiniClientUpdater instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MiniClientUpdater();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Loads the mini conf from the server, next to FileList.ab: MiniClient.txt, one path prefix a
    /// line. updateSucceed tells whether it came.
    /// </summary>
    public IEnumerator LoadConf()
    {
        updateSucceed = false;
        mLaterPaths.Clear();
        WWW confWWW = new WWW(string.Format("{0}MiniClient.txt", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_Server)));
        yield return confWWW;
        if (!string.IsNullOrEmpty(confWWW.error))
        {
            ClientCommon.Log("MiniClientUpdater LoadConf " + confWWW.url + " has error " + confWWW.error);
            confWWW.Dispose();
            yield break;
        }
        string[] lines = confWWW.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string path = lines[i].Trim();
            if (path.Length > 0)
            {
                mLaterPaths.Add(path);
            }
        }
        confWWW.Dispose();
        updateSucceed = true;
    }

    /// <summary>
    /// Takes out of the files to download now those the conf leaves for later, keeping them in
    /// the order of the list; their bytes are the mini client's sizes, all still to fetch.
    /// </summary>
    public void CheckUpdateRes(ref List<DataInfo> downData)
    {
        mLaterData = new List<DataInfo>();
        for (int i = downData.Count - 1; i >= 0; --i)
        {
            DataInfo dataInfo = downData[i];
            if (dataInfo != null && IsLaterRes(dataInfo.mDataPath))
            {
                mLaterData.Insert(0, dataInfo);
                downData.RemoveAt(i);
            }
        }
        ulong size = GetLaterSize();
        MiniClientControl.GetInstance().SetDownSize(size, size);
    }

    /// <summary>
    /// After the mini download: the files held back that the local list now has with the server's
    /// MD5 are no longer pending. With none pending the client holds everything and is a full one.
    /// Without a checked server list nothing is known of what is missing, and nothing changes.
    /// </summary>
    public void ParseDownLoadAndRemoveData()
    {
        if (mLaterData == null)
        {
            return;
        }
        DataListInfo local = UpdateControllerEx.instance.mLocalDataListInfo;
        for (int i = mLaterData.Count - 1; i >= 0; --i)
        {
            DataInfo dataInfo = mLaterData[i];
            DataInfo localInfo = local == null || dataInfo == null ? null : local.GetDataInfo(dataInfo.mType, dataInfo.mDataPath);
            if (dataInfo == null || (localInfo != null && localInfo.mDataMD5 == dataInfo.mDataMD5))
            {
                mLaterData.RemoveAt(i);
            }
        }
        MiniClientControl.GetInstance().SetDownSize(MiniClientControl.GetInstance().totalSize, GetLaterSize());
        if (mLaterData.Count == 0)
        {
            MiniClientControl.GetInstance().SetMiniClientTag(false, true);
        }
    }

    private ulong GetLaterSize()
    {
        ulong size = 0;
        for (int i = 0; i < mLaterData.Count; i++)
        {
            size += mLaterData[i].mSize;
        }
        return size;
    }

    private bool IsLaterRes(string dataPath)
    {
        if (string.IsNullOrEmpty(dataPath))
        {
            return false;
        }
        for (int i = 0; i < mLaterPaths.Count; i++)
        {
            if (dataPath.StartsWith(mLaterPaths[i]))
            {
                return true;
            }
        }
        return false;
    }
}
