/*
 * Downloads resource files in the background, with up to mMaxDownLoadingCount transfers at once,
 * and moves each one under the Android resource path. Callers fill mDownData, set cachePath and
 * OnDoUpdateSelfComplete, and call DoUpdateSelf. That method hands queued entries to free slots
 * and starts one WWWDownLoad coroutine per slot. Each finished file calls FileDownLoaded, which
 * records the file, frees its slot, reports progress and calls DoUpdateSelf again. When the queue
 * and slots are empty, the file list is saved and the completion delegate fires. The older region
 * streams a single client package with resumable offsets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Common;
using LitJson;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;
public class UpdateTool : MonoBehaviour
{
    /// <summary>
    /// Free bytes that must remain after a write for IsCanWriteSDCard to allow it.
    /// </summary>
    public const int mCanWriteSize = 1024;

    private static UpdateTool mInst = null;
    /// <summary>
    /// Lazily creates a GameObject that survives scene loads and holds the only instance. OnDestroy
    /// clears mInst, so the next access creates a new one.
    /// </summary>
    public static UpdateTool instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject gObj = new GameObject("UpdateTool");
                DontDestroyOnLoad(gObj);
                mInst = gObj.AddComponent<UpdateTool>();
            }

            return mInst;
        }
    }

    public delegate void UpdateDeglate(bool saveResVer = true);
    public delegate void WWWDeglate(WWW www);
    public UpdateDeglate OnDoUpdateSelfComplete;

    /// <summary>
    /// Queue of files still to fetch. DoUpdateSelf always takes entries from the front.
    /// </summary>
    public List<DataInfo> mDownData = new List<DataInfo>();
    /// <summary>
    /// Byte offset reached in the resumable HTTP download, also stored in PlayerPrefs.
    /// </summary>
    int updateposition = 0;
    private int mToltalSize = 0;
    /// <summary>
    /// Files finished, divided by mTotalDownLoadCount to get the progress value.
    /// </summary>
    private int mDonwloadedCount;

    /// <summary>
    /// Free storage as tracked here. Each new file checked in IsCanWriteSDCard lowers it, and a
    /// zero or negative reading from the plugin is treated as unlimited.
    /// </summary>
    private long mCurrentSDCardSize;

    private string mCachePath = string.Empty;

    /// <summary>
    /// Download attempts that have completed, failed ones included. At 50 or more, DoUpdateSelf
    /// saves the file list early and resets the count.
    /// </summary>
    private int mDownLoadedIndex = 0;

    public int mTotalDownLoadCount;
    /// <summary>
    /// Retries spent on the current failure. The count is shared by all slots and reset whenever
    /// any file finishes.
    /// </summary>
    protected int mHttpDownLoadCount = 0;
    /// <summary>
    /// Retries on the main data path before the standby path is tried once.
    /// </summary>
    protected int mHttpDownLoadRepat = 3;
    public int mMaxDownLoadingCount = 4;
    private DataInfo mDownloadingDataInfo = null;
    protected int mDownLoadingCount = 0;
    protected DataInfo[] mDownLoadingDataInfoArray = null;
    /// <summary>
    /// Slot table of transfers in progress, where null means the slot is free. It is built on first
    /// access with mMaxDownLoadingCount slots, so changing that count afterwards does not resize
    /// it.
    /// </summary>
    protected DataInfo[] downLoadingDataInfoArray
    {
        get
        {
            if (mDownLoadingDataInfoArray == null || mDownLoadingDataInfoArray.Length == 0)
            {
                mDownLoadingDataInfoArray = new DataInfo[mMaxDownLoadingCount];
                ClientCommon.Log("mMaxDownLoadingCount = " + mMaxDownLoadingCount);
                for (int i = 0; i < mMaxDownLoadingCount; ++i)
                {
                    mDownLoadingDataInfoArray[i] = null;
                }
            }

            return mDownLoadingDataInfoArray;
        }
    }

    /// <summary>
    /// isDownLoading, fullDownLoading and downLoadIndex each scan the slot table, giving: any slot
    /// busy, every slot busy, and the first free index or -1.
    /// </summary>
    private bool isDownLoading
    {
        get
        {
            for (int i = 0; i < downLoadingDataInfoArray.Length; ++i)
            {
                if (downLoadingDataInfoArray[i] != null)
                {
                    return true;
                }
            }

            return false;
        }
    }
    private bool fullDownLoading
    {
        get
        {
            for (int i = 0; i < downLoadingDataInfoArray.Length; ++i)
            {
                if (downLoadingDataInfoArray[i] == null)
                {
                    return false;
                }
            }

            return true;
        }
    }
    private int downLoadIndex
    {
        get
        {
            for (int i = 0; i < downLoadingDataInfoArray.Length; ++i)
            {
                if (downLoadingDataInfoArray[i] == null)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// Folder for temporary downloads. It is used as a plain prefix before the tmp file name, so it
    /// needs a trailing separator.
    /// </summary>
    public string cachePath
    {
        set
        {
            if (mCachePath != value)
            {
                mCachePath = value;
            }
            
        }
    }
    void OnDestroy()
    {
        // Clearing the static reference lets the instance getter create a fresh tool after this
        // one is destroyed.
        mInst = null;
        OnDoUpdateSelfComplete = null;
        updateposition = 0;
        mDownData.Clear();
    }

    void Awake()
    {
        // Free space is read once at startup and afterwards only tracked in this class.
        mCurrentSDCardSize = PluginTool.instance.GetSDFreeSize();
        if (mCurrentSDCardSize <= 0)
        {
            mCurrentSDCardSize = long.MaxValue;
        }
    }
    /// <summary>
    /// Resets the counters for a new update. The queue, the slot table and the completion delegate
    /// are left unchanged.
    /// </summary>
    public void Clear()
    {
        updateposition = 0;
        mToltalSize = 0;
        mDonwloadedCount = 0;
        mDownLoadedIndex = 0;
        mTotalDownLoadCount = 0;
        mHttpDownLoadCount = 0;
        mDownloadingDataInfo = null;
    }


    /// <summary>
    /// Fetches the file for one slot into filePath and moves it under the Android resource path.
    /// Example: when DataPath keeps failing, with mHttpDownLoadRepat at 3 the coroutine restarts
    /// three times, and the fourth failure tries StandbyDataPath once. If that also fails, a
    /// message box is shown whose other action is named FileDownLoaded with this slot index.
    /// </summary>
    IEnumerator WWWDownLoad(string url, string filePath,int index)
    {
        DataInfo downLoadDataInfo = downLoadingDataInfoArray[index];
        if (downLoadDataInfo == null)
        {
            Debug.LogError("WWWDownLoad Error");
            yield break;
        }

        string downUrl = ServiceManager.GetInstance().DataPath + url;
        ClientCommon.Log("download file url = " + downUrl);
        WWW www = new WWW(downUrl);
        yield return www;
        // Counted before the error check, so failed attempts also move the periodic save counter
        // forward.
        ++mDownLoadedIndex;
        if (!string.IsNullOrEmpty(www.error))
        {
            if (mHttpDownLoadCount++ < mHttpDownLoadRepat)
            {
                // The restart runs in a new coroutine for the same slot, and the slot stays
                // reserved in the meantime.
                StartCoroutine(WWWDownLoad(url, filePath, index));
                yield break;
            }
            else
            {
                downUrl = ServiceManager.GetInstance().StandbyDataPath + url;
                ClientCommon.Log("download file stanby url = " + downUrl);
                www = new WWW(downUrl);
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError(downUrl + www.error);

                    string strTitle = StringManagerParser.instance().GetCClauseStr("SYSTEM_NETWORKERROR");
                    string strMsg = StringManagerParser.instance().GetCClauseStr("UPDATE_ERROR");
                    if (Debug.isDebugBuild)
                    {
                        strMsg = string.Format("{0}\n {1} {2}", strMsg, downUrl, www.error);
                    }
                    string strContinue = StringManagerParser.instance().GetCClauseStr("SYSTEM_CONTINUE");
                    string strExit = StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
                    string otherDelegate = string.Format("UpdateTool:FileDownLoaded:{0}", index);
                    SystemMessageBox.ShowCancelAndOther(strTitle, strMsg, strExit, strContinue, null, otherDelegate);

                    yield break;
                }
            }
        }

        try
        {
            //保存文件到本地目录
            byte[] bBuffer = www.bytes;
            int nRealReadCount = bBuffer.Length;
            // Writes all the bytes into the slot's temporary file before it is moved into place.
            using (FileStream sw = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                sw.Position = 0;
                sw.Write(bBuffer, 0, nRealReadCount);
                sw.Flush();
                sw.Close();
            }

            FileInfo f = new FileInfo(filePath);
            string newPath = string.Format("{0}{1}", PluginTool.instance.GetAndroidResPath(), downLoadDataInfo.mDataPath);
            string directoryName = Path.GetDirectoryName(newPath);
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // An existing file is replaced without a space check. Only new files are charged
            // against the tracked free space.
            if (File.Exists(newPath))
            {
                File.Delete(newPath);
                f.MoveTo(newPath);
            }
            else
            {
                if (IsCanWriteSDCard(nRealReadCount))
                {
                    //将下载文件移动到对应目录   
                    f.MoveTo(newPath);
                }
                else
                {
                    //sd卡不够了
                    string message = StringManagerParser.instance().GetCClauseStr("SYSTEM_SPACENOTENOUGH");
                    // When space runs short, the slot stays occupied and FileDownLoaded is not
                    // called for it.
                    SystemMessageBox.MessageErrorBox(message, "title", "ok");
                    yield break;
                }
            }

            // Frees the slot and starts the next queued files.
            FileDownLoaded(index.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.LogError("url = " + url + ", filePath = " + filePath + ",  " + ex.ToString());
            string strTitle = StringManagerParser.instance().GetCClauseStr("SYSTEM_NETWORKERROR");
            string strMsg = StringManagerParser.instance().GetCClauseStr("UPDATE_ERROR");
            string strExit = StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
            SystemMessageBox.ShowCancel(strTitle, strMsg, strExit);
        }
    }

    /// <summary>
    /// Takes the slot index as text so it can also be called by name from the message box. A value
    /// that does not parse or is out of range is logged and ignored. Example: with 3 of 12 files
    /// done, the progress event carries 0.25, and the downloaded event carries 3.
    /// </summary>
    void FileDownLoaded(string param)
    {
        int parseIndex = 0;
        try
        {
             parseIndex = Convert.ToInt32(param);
        }
        catch
        {
            Debug.LogError("FileDownLoaded Error1 param = " + param);
            return;
        }
        if (parseIndex < 0 || parseIndex >= mDownLoadingDataInfoArray.Length)
        {
            Debug.LogError("FileDownLoaded Error2 param = " + param);
            return;
        }

        DataInfo data = mDownLoadingDataInfoArray[parseIndex];
        if (downLoadingDataInfoArray == null)
        {
            Debug.LogError("FileDownLoaded Error3 param = " + param);
            return;
        }

        // Adds the file to the local list with its type, path and MD5, and sets mStreamFile to
        // false on the new entry.
        DataInfo dataInfo = UpdateControllerEx.instance.mLocalDataListInfo.AddDataInfo(data.mType, data.mDataPath, data.mDataMD5, 0);
        if (dataInfo != null)
        {
            dataInfo.mStreamFile = false;
        }

        mDownLoadingDataInfoArray[parseIndex] = null;
        // A success resets the shared retry count, so the next failure again gets the full number
        // of retries.
        mHttpDownLoadCount = 0;
        ++mDonwloadedCount;

        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
        if (eve != null)
        {
            float progress = mTotalDownLoadCount > 0 ? ((float)mDonwloadedCount) / mTotalDownLoadCount : 0;
            eve.AddParameter(progress);
            ClientCommon.Log("progress = " + progress);
        }

        ClientEvent eve1 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateDownloadedChange);
        if (eve1 != null)
        {
            eve1.SetID(GameEventID.GEUpdateDownloadedChange);
            eve1.AddParameter(mDonwloadedCount);
        }

        // Refills the freed slot, or completes the update if nothing is left.
        DoUpdateSelf();
    }

    public void DoUpdateSelf()
    {
        // Writes the file list every 50 attempts, so a partial list is saved during long updates.
        if (mDownLoadedIndex >= 50)
        {
            mDownLoadedIndex = 0;
            SaveFileList();
        }
        // Removes leftover temporary files of every slot before new transfers start.
        ClearAllCache();

        if (mDownData.Count <= 0 && !isDownLoading)
        {
            //下载完成
            SaveFileList();
            if (this.OnDoUpdateSelfComplete != null)
            {
                // The delegate is cleared before it runs, so it fires only once even if
                // DoUpdateSelf runs again.
                UpdateDeglate OnUpdateDeglate = OnDoUpdateSelfComplete;
                OnDoUpdateSelfComplete = null;
                OnUpdateDeglate(true);
            }

            ClientCommon.Log("OnDoUpdateSelfComplete");
            return;
        }

        if (!Directory.Exists(mCachePath))
        {
            Directory.CreateDirectory(mCachePath);
        }

        // Fills each free slot from the front of the queue. Each slot writes to its own file named
        // tmp plus the slot index in the cache folder.
        while (mDownData.Count > 0 && !fullDownLoading)
        {
            int didx = downLoadIndex;
            if (didx == -1)
            {
                Debug.LogError("DoUpdateSelf Error");
                return;
            }

            DataInfo info = mDownData[0];
            if (info == null)
            {
                Debug.LogError("DoUpdateSelf Error2");
                return;
            }
            downLoadingDataInfoArray[didx] = info;
            mDownData.RemoveAt(0);
            StartCoroutine(WWWDownLoad(info.mDataPath, string.Format("{0}tmp{1}.lkt3", mCachePath, didx), didx));
        }

    }

    /// <summary>
    /// Subtracts the size from the tracked free space and allows the write only if more than
    /// mCanWriteSize bytes remain. Example: with 5000 left, a 3000-byte file leaves 2000 and
    /// passes. A following 1500-byte file leaves 500 and fails, and the 1500 stays subtracted.
    /// </summary>
    bool IsCanWriteSDCard(long size)
    {
        mCurrentSDCardSize -= size;
        if (mCurrentSDCardSize > mCanWriteSize)
        {
            return true;
        }

        return false;
    }

    void ClearAllCache()
    {
        // Uses the same name pattern as DoUpdateSelf, so every slot's temporary file is covered.
        for (int i = 0; i < downLoadingDataInfoArray.Length; ++i)
        {
            string cachePath = string.Format("{0}tmp{1}.lkt3", mCachePath, i);
            if (File.Exists(cachePath))
            {
                File.Delete(cachePath);
            }
        }
    }
    void SaveFileList()
    {
        // Serializes UpdateControllerEx's local data list as JSON into FileList.t3lk in the
        // writable local folder, overwriting the previous file.
        string mNewFileListPath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";

        if (UpdateControllerEx.instance.mLocalDataListInfo == null) return;
        string text = JsonMapper.ToJson(UpdateControllerEx.instance.mLocalDataListInfo);

        FileStream fs = new FileStream(mNewFileListPath, System.IO.FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(text);
        sw.Flush();
        sw.Close();
        fs.Close();
        sw = null;
        fs = null;
    }


    #region 旧版
    // Starts the download again while tries are left, else shows the network error box.
    private void RetryHttpDownLoad(string url)
    {
        // Uses the same shared retry count as WWWDownLoad.
        if (mHttpDownLoadCount++ < mHttpDownLoadRepat)
        {
            StartCoroutine(HttpDownLoad(url));
        }
        else
        {
            //打开系统提示框
            string strTitle = StringManagerParser.instance().GetCClauseStr("SYSTEM_NETWORKERROR");
            string strMsg = StringManagerParser.instance().GetCClauseStr("UPDATE_ERROR");
            string strExit = StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");

            SystemMessageBox.ShowCancel(strTitle, strMsg, strExit);
        }
    }

    /// <summary>
    /// Downloads one client package into the cache folder with resume support. The offset saved
    /// under a key built from GetADID is sent as the range start. Chunks of up to 64 KB are written
    /// at that offset, and the offset is saved after each chunk. Example: 10 MB already saved and
    /// 30 MB of remaining content give a total of 40 MB. When the package completes, the offset is
    /// reset, the package is installed and OnQuitGame is sent to the Main object.
    /// </summary>
    public IEnumerator HttpDownLoad(string url)
    {
        //获取临时文件大小
        string strUpdatepositionName = string.Format("updateposition_{0}", xyjClient.GetInstance().GetADID());
        string filePath = string.Format("{0}{1}", mCachePath, Path.GetFileName(url));

        HttpWebResponse hwrp = null;
        ClientEvent eve;
        try
        {
            //通知更新顶部文字改变
            eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
            if (eve != null)
            {
                eve.SetID(GameEventID.GEUpdateTopTextChange);
                eve.AddParameter(StringManagerParser.instance().GetCClauseStr("UPDATE_CLIENT"));
                ClientCommon.Log("UPDATE_CLIENT = " + StringManagerParser.instance().GetCClauseStr("UPDATE_CLIENT"));
            }

            // A saved offset whose partial file is gone cannot be resumed, so the download starts
            // from zero.
            updateposition = PlayerPrefs.GetInt(strUpdatepositionName);
            if (updateposition > 0 && !File.Exists(filePath))
            {
                updateposition = 0;
            }
            if (updateposition > 0 && !File.Exists(filePath))
            {
                updateposition = 0;
            }
            HttpWebRequest hwrq = WebRequest.Create(new System.Uri(Uri.EscapeUriString(url))) as HttpWebRequest;
            // Asks only for the bytes after the saved offset.
            hwrq.AddRange(updateposition);

            ClientCommon.Log("url====" + url + "updateposition====" + updateposition);

            hwrp = hwrq.GetResponse() as HttpWebResponse;
            // The total is the remaining length plus the bytes already on disk.
            mToltalSize = (int)hwrp.ContentLength + updateposition;
        }
        catch
        {
            Debug.LogWarning("updatetool - 158");
            RetryHttpDownLoad(url);
            yield break;
        }

        yield return 0;

        //通知更新动画播放
        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GELoadSceneTopDynamicChange);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneTopDynamicChange);
            eve.AddParameter(false);
        }

        yield return 0;

        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (eve != null)
        {
            float totalSize = mToltalSize / (1024f * 1024f);
            string topText = string.Format("{0}({1}MB)", StringManagerParser.instance().GetCClauseStr("UPDATE_CLIENT"), totalSize.ToString("0.00"));
            eve.SetID(GameEventID.GEUpdateTopTextChange);
            eve.AddParameter(topText);
        }

        yield return 0;

        byte[] bBuffer = new byte[65536];
        Stream sReader = hwrp.GetResponseStream();
        if (sReader == null)
        {
            Debug.LogWarning("sReader == null=================================" + filePath);
            yield break;
        }
        
        while (true)
        {
            //保存文件到本地目录
            int nRealReadCount = sReader.Read(bBuffer, 0, 65536);
            if (nRealReadCount <= 0)
            {
                // A stream that ends before the full size is treated as a dropped connection, and
                // the retry resumes from the saved offset.
                if (updateposition != mToltalSize)
                {
                    //连接断开
                    hwrp.Close();
                    RetryHttpDownLoad(url);
                    yield break;
                }
                else
                {
                    yield return 0;
                    break;
                }
            }

            string folder = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            using (FileStream sw = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                sw.Position = updateposition;
                sw.Write(bBuffer, 0, nRealReadCount);
                sw.Flush();
                sw.Close();

                updateposition += nRealReadCount;
                // Saved after every chunk so that a restart can resume from here.
                PlayerPrefs.SetInt(strUpdatepositionName, updateposition);
            }

            //通知更新进度条改变
            ClientEvent eve1 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
            if (eve1 != null)
            {
                float progress = mToltalSize != 0 ? ((float)updateposition / mToltalSize) : 0;
                eve1.SetID(GameEventID.GEUpdateProgressChange);
                eve1.AddParameter(progress);
                ClientCommon.Log("progress = " + progress);
            }
            yield return 0;
        }

        // Reset so that the next package download starts from zero.
        PlayerPrefs.SetInt(strUpdatepositionName, 0);
        yield return 0;

        //对Android进行安装
        PluginTool.instance.InstallApp(filePath);

        ClientCommon.Log("DownLoadClientComplete");

        yield return 0;

        //退出系统
        GameObject gObj = GameObject.Find("Main");
        if (gObj != null)
        {
            gObj.SendMessage("OnQuitGame", string.Empty);
        }

    }
    /// <summary>
    /// Streams a response into filePath from updateposition the same way HttpDownLoad does, but
    /// with no progress events and no retry. It then moves the file under the Android resource path
    /// named by mDownloadingDataInfo.
    /// </summary>
    IEnumerator DownloadData(WebResponse Response, string filePath)
    {
        string strUpdatepositionName = string.Format("updateposition_{0}", xyjClient.GetInstance().GetADID());

        byte[] bBuffer = new byte[65536];
        Stream sReader = Response.GetResponseStream();
        if (sReader == null)
        {
            yield break;
        }

        while (true)
        {
            //保存文件到本地目录
            int nRealReadCount = sReader.Read(bBuffer, 0, 65536);
            if (nRealReadCount <= 0)
            {
                // A short stream ends the coroutine without moving the file.
                if (updateposition != mToltalSize)
                {
                    //连接断开
                    yield break;
                }

                yield return 0;
                break;
            }

            using (FileStream sw = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                sw.Position = updateposition;
                sw.Write(bBuffer, 0, nRealReadCount);
                sw.Flush();
                sw.Close();

                updateposition += nRealReadCount;
                PlayerPrefs.SetInt(strUpdatepositionName, updateposition);

            }

            yield return 0;

        }

        PlayerPrefs.SetInt(strUpdatepositionName, 0);

        FileInfo f = new FileInfo(filePath);
        string newPath = string.Format("{0}{1}", PluginTool.instance.GetAndroidResPath(), mDownloadingDataInfo.mDataPath);
        string directoryName = Path.GetDirectoryName(newPath);
        if (!Directory.Exists(directoryName))
        {
            Directory.CreateDirectory(directoryName);
        }

        if (File.Exists(newPath))
        {
            File.Delete(newPath);
        }
        //将下载文件移动到对应目录   
        f.MoveTo(newPath);

        FileDownLoaded(string.Empty);
    }
    #endregion
    /// <summary>
    /// Loads a file from StreamingAssets with WWW and passes it to the callback. The WWW is
    /// disposed afterwards, so the callback must copy whatever it needs.
    /// </summary>
    public void LoadSysteamCfg( WWWDeglate wwwFun, string dataUrl)
    {
        StartCoroutine(LoadSysteamCfgAsync(wwwFun, dataUrl));
    }
    IEnumerator LoadSysteamCfgAsync(WWWDeglate wwwFun, string dataUrl)
    {
        string url = string.Format("{0}{1}", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_StreamingAssets), dataUrl);
        WWW ww = new WWW(url);

        if (ww == null) yield break;

        yield return ww;

        if (wwwFun != null)
        {
            ClientCommon.Log("www text = " + ww.text);
            wwwFun(ww);
            yield return 0;
        }

        ww.Dispose();
        ww = null;
    }
}
