/*
 * Shows an install loading screen, then copies packaged Android data files onto device storage
 * (or, in file-list mode, deletes them there), reconciles the packaged file list with the locally
 * saved one, and records version numbers in PlayerPrefs. Control runs as a chain of coroutines:
 * CopyBegin or CopyFileList starts InstallData, which prepares the loading panel and starts
 * AndroidCopy, which starts LoadStreamingFileList, which calls LoadLocalFileList and then
 * MergeFileList. Every end path goes through MiniClientCopyEnd or FullClientCopyEnd, which fire
 * OnInstallComplete and clear it. The two file-list fields are shared state that the loaders fill
 * and the merge consumes, so the loaders must finish first.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using GalsaTix;
using Object = UnityEngine.Object;
using Common;
using T3GameClient;

public class InstallDataControl : MonoBehaviour
{
    public const int mBlockSize = 1024;
    /// <summary>
    /// Threshold in megabytes: SDCardNotEnoughSpace divides the free bytes by 1048576 and compares
    /// the result against this value.
    /// </summary>
    private const int minWriteSize = 100;    //最小写入失败判断
    public delegate void VOIDDeglate();
    /// <summary>
    /// Fired by CopyEnd, MiniClientCopyEnd or FullClientCopyEnd and then set to null, so each run
    /// needs a fresh subscription.
    /// </summary>
    public VOIDDeglate OnInstallComplete;

    /// <summary>
    /// AllFileInDir sets the total and CopyAll advances the copied count. Both feed the progress
    /// ratio of the directory-based Copy path, which resets them at its start.
    /// </summary>
    private int mTotalFileNum = 0;
    private int mCopyedNum = 0;

    protected Texture mBackTexture = null;

    /// <summary>
    /// Parsed by LoadStreamingFileList from the FileList asset bundle under
    /// StreamingAssets/DataAndroid.
    /// </summary>
    protected DataListInfo mStreamingFileListInfo = null;   //package file list
    /// <summary>
    /// Parsed from FileList.t3lk in the writable local folder. It stays null when that file is
    /// missing or fails to parse.
    /// </summary>
    protected DataListInfo mLocalFileListInfo = null;

    static InstallDataControl mInst = null;
    /// <summary>
    /// Lazily creates a GameObject named "Install" that survives scene loads and attaches this
    /// component to it. OnDestroy clears the cached reference, so the next access builds a new one.
    /// </summary>
    public static InstallDataControl instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject obj = new GameObject("Install");
                DontDestroyOnLoad(obj);
                mInst = obj.AddComponent<InstallDataControl>();
            }
            return mInst;
        }
    }

    private void OnDestroy()
    {
        mInst = null;
        OnInstallComplete = null;
        mBackTexture = null;
    }

    public void CopyBegin(bool isInstall = true)
    {
        // Starts the chain in copy mode: packaged files missing from device storage are copied
        // there.
        StartCoroutine(InstallData(isInstall, true));
    }

    protected IEnumerator InstallData(bool isInstall, bool isCopyFile)
    {
        // Each UI update is queued by adding an event to ClientEventManager and filling in its ID
        // and parameter. A null event sends nothing, and the coroutine carries on regardless.
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GELoadSceneChangeBackTexture);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneChangeBackTexture);
            eve.AddParameter(false);
        }

        yield return 0;

        GameUIManager.instance.ShowWindow("load_scene_panel");

        // Resources.Load takes a path without an extension, so the configured name is stripped of
        // its extension and cut down to its first comma-separated entry.
        string strName = Path.GetFileNameWithoutExtension(xyjClient.mStaticConfigSetting.InstallBack);
        strName = this.GetDefaultBgSp(strName);
        mBackTexture = Resources.Load<Texture2D>(strName);
        if (mBackTexture == null)
        {
            strName = this.GetDefaultBgSp(xyjClient.mStaticConfigSetting.InstallBack);
            string strPath = string.Format("{0}{1}",
                                StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_StreamingAssets),
                                strName);
            WWW www = new WWW(strPath);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                mBackTexture = www.texture;
            }
            www.Dispose();
            www = null;
        }

        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GELoadSceneBack);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneBack);
            eve.AddParameter(mBackTexture);
        }

        yield return 1;

        GameUIManager.instance.ShowWindow("load_scene_panel");

        yield return 0;

        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GELoadSceneTopDynamicChange);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneTopDynamicChange);
            eve.AddParameter(false);
        }

        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (eve != null)
        {
            string strWait = string.Empty;
            // Copy mode and file-list mode show different localized waiting texts.
            if (isCopyFile)
            {
                strWait = StringManagerParser.instance().GetCClauseStr("UPDATE_COPY_PLEASEWAIT_IOS");
            }
            else
            {
                strWait = StringManagerParser.instance().GetCClauseStr("UPDATE_PLEASEWAIT_IOS");
            }
            eve.SetID(GameEventID.GEUpdateTopTextChange);
            eve.AddParameter(strWait);
        }

        eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
        if (eve != null)
        {
            eve.SetID(GameEventID.GEUpdateProgressChange);
            eve.AddParameter(0f);
        }

        yield return 0;

        // AndroidCopy enumerates and copies files through PluginTool. When PluginTool is missing,
        // the chain stops here and OnInstallComplete is never raised.
        PluginTool pluginTool = PluginTool.instance;
        if (pluginTool == null)
        {
            yield break;
        }
        StartCoroutine(AndroidCopy(isCopyFile));
    }

    /// <summary>
    /// Returns the first comma-separated segment, e.g. "a,b" gives "a". Null or empty input gives
    /// an empty string.
    /// </summary>
    private string GetDefaultBgSp(string bgName)
    {
        string bgSpName = bgName;
        if (string.IsNullOrEmpty(bgSpName))
        {
            return string.Empty;
        }
        string[] bgSplit = bgSpName.Split(',');
        if (bgSplit == null || bgSplit.Length == 0)
        {
            return bgSpName;
        }
        else
        {
            return bgSplit[0];
        }
    }

    public void CopyEnd()
    {
        // Always stores the app version. The resource version is written only when the package
        // holds a DataAndroid data set; otherwise it is only logged.
        PlatformManger.instance.EventNodeCollectionFunc(6, 0, "EndCopyResource");
        PlayerPrefs.SetInt(xyjClient.GetClientVersionName(), xyjClient.mResVersion.AppVersionInt);
        if (PluginTool.instance.HasDataFile("DataAndroid"))
        {
            // The stored value is read before the SetInt below, so the log shows the old and the
            // new resource version.
            ClientCommon.Log("PlayerPrefs : "
                    + xyjClient.GetResVersionName()
                    + " from " + PlayerPrefs.GetInt(xyjClient.GetResVersionName())
                    + " to " + xyjClient.mResVersion.ResVersionInt);
            PlayerPrefs.SetInt(xyjClient.GetResVersionName(), xyjClient.mResVersion.ResVersionInt);
            PlayerPrefs.Save();
        }
        else
        {
            ClientCommon.Log("mini client : "
                + xyjClient.GetResVersionName()
                + " from " + PlayerPrefs.GetInt(xyjClient.GetResVersionName())
                + " to " + xyjClient.mResVersion.ResVersionInt);
        }
        if (OnInstallComplete != null)
        {
            OnInstallComplete();
            OnInstallComplete = null;
        }
    }

    /// <summary>
    /// Ends a run as a mini client: stores the app version and a resource version of 0, saves, then
    /// fires the completion callback. Every failure in LoadStreamingFileList also lands here.
    /// </summary>
    private void MiniClientCopyEnd()
    {
        Debug.Log("MiniClientCopyEnd");
        PlayerPrefs.SetInt(xyjClient.GetClientVersionName(), xyjClient.mResVersion.AppVersionInt);
        PlayerPrefs.SetInt(xyjClient.GetResVersionName(), 0);
        PlayerPrefs.Save();

        Debug.Log("mini client : "
                + xyjClient.GetResVersionName()
                + " from " + PlayerPrefs.GetInt(xyjClient.GetResVersionName())
                + " to " + xyjClient.mResVersion.ResVersionInt);

        if (OnInstallComplete != null)
        {
            OnInstallComplete();
            OnInstallComplete = null;
        }
    }

    /// <summary>
    /// Ends a run as a full client: clears the mini client tag through MiniClientControl, stores
    /// both the app and resource versions, saves, then fires the callback.
    /// </summary>
    private void FullClientCopyEnd()
    {
        Debug.Log("FullClientCopyEnd");
        MiniClientControl.GetInstance().SetMiniClientTag(false, true);
        PlayerPrefs.SetInt(xyjClient.GetClientVersionName(), xyjClient.mResVersion.AppVersionInt);
        Debug.Log("PlayerPrefs : "
                + xyjClient.GetResVersionName()
                + " from " + PlayerPrefs.GetInt(xyjClient.GetResVersionName())
                + " to " + xyjClient.mResVersion.ResVersionInt);
        PlayerPrefs.SetInt(xyjClient.GetResVersionName(), xyjClient.mResVersion.ResVersionInt);
        PlayerPrefs.Save();

        if (OnInstallComplete != null)
        {
            OnInstallComplete();
            OnInstallComplete = null;
        }
    }

    /// <summary>
    /// Number of files handled between progress updates, indexed by HardWareQuality.HardWareLevel.
    /// In AndroidCopy, levels beyond the table fall back to 2.
    /// </summary>
    public static int[] InstallFileDataNum = new int[] { 15, 15, 10, 10 };  //根据硬件选择复制文件速度 HardWareQuality.HardWareLevel

    public void CopyFileList()
    {
        // File-list mode: AndroidCopy deletes packaged files it finds on device storage instead of
        // copying them, and the merge then runs with copyAllFile false.
        StartCoroutine(InstallData(true, false));
    }

    //安卓copy
    IEnumerator AndroidCopy(bool copyFile)
    {
        ClientCommon.Log("AndroidCopy");
        yield return 0;
        // BeginCopyDataFiles returns the entry count, and GetCopyFile reads those entries by
        // index.
        int fileCount = PluginTool.instance.BeginCopyDataFiles("DataAndroid");
        // Example: level 2 gives 10 files per update; in delete mode this is multiplied by 10,
        // giving 100.
        int copyFileNum = 2;
        if (HardWareQuality.HardWareLevel < InstallFileDataNum.Length)
        {
            copyFileNum = InstallFileDataNum[HardWareQuality.HardWareLevel];
        }
        if (!copyFile)
        {
            copyFileNum *= 10;
        }
        for (int i = 0; i < fileCount; ++i)
        {
            string filePath = PluginTool.instance.GetCopyFile(i);
            // Entries whose path contains ".t3lk" are neither copied nor deleted.
            if (filePath.Contains(".t3lk"))
            {
                Debug.Log(string.Format("not copy file = {0}", filePath));
                continue;
            }
            string sdFilePath = string.Format("{0}{1}",
                PluginTool.instance.GetAndroidResPath(),
                filePath);
            if(copyFile)
            {
                // Files already present are left in place, so a rerun only copies what is missing.
                if (!File.Exists(sdFilePath))
                {
                    PluginTool.instance.CopyAFile(filePath, sdFilePath);
                }
            }
            else
            {
                if (File.Exists(sdFilePath))
                {
                    File.Delete(sdFilePath);
                }
            }
            // Sends progress and yields a frame every copyFileNum entries, starting at index 0.
            // Example: 40 files with a step of 15 report 0, 0.375 and 0.75, and the event after
            // the loop reports 1.
            if (0 == i % copyFileNum)
            {
                ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
                if (eve != null)
                {
                    float progress = 1f;
                    if (fileCount > 0)
                    {
                        progress = (float)i / (float)fileCount;
                    }
                    eve.AddParameter(progress);
                }
                yield return 0;
            }
        }
        ClientEvent eve2 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
        if (eve2 != null)
        {
            eve2.SetID(GameEventID.GEUpdateProgressChange);
            eve2.AddParameter(1f);
        }

        yield return 0;

        // Started as a separate coroutine, so this one ends straight away.
        StartCoroutine(LoadStreamingFileList(copyFile));
    }

    /// <summary>
    /// Directory-based variant of AndroidCopy: resets the counters, counts the files for progress,
    /// waits for the recursive copy to finish, then continues the same chain.
    /// </summary>
    IEnumerator Copy(string sourceDirectory, string targetDirectory, bool copyFile)
    {
        DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
        DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);
        mTotalFileNum = 0;
        mCopyedNum = 0;
        AllFileInDir(diSource);
        yield return StartCoroutine(CopyAll(diSource, diTarget, copyFile));
        StartCoroutine(LoadStreamingFileList(copyFile));
    }

    /// <summary>
    /// Returns false only when the reported free space is above zero but under minWriteSize MB;
    /// zero or negative readings return true. Example: 50 MB gives false, 200 MB gives true.
    /// </summary>
    bool SDCardNotEnoughSpace()
    {
        //空闲空间
        long size = PluginTool.instance.GetSDFreeSize();
        if (size <= 0)
        {
            return true;
        }
        long m = size / 1048576;
        if (m < InstallDataControl.minWriteSize)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// When SDCardNotEnoughSpace returns false, shows the localized out-of-space error box and
    /// returns false.
    /// </summary>
    bool IsSatisfyCopyCondition()
    {
        if (!SDCardNotEnoughSpace())
        {
            string content = StringManagerParser.instance().GetCClauseStr("SYSTEM_SPACENOTENOUGH");
            SystemMessageBox.MessageErrorBox(content, "title", "ok");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handles all files of one directory before descending. Each subdirectory is awaited with
    /// yield return StartCoroutine, so subdirectories are processed one at a time, in order.
    /// </summary>
    IEnumerator CopyAll(DirectoryInfo source, DirectoryInfo target, bool copyFile)
    {
        if (!Directory.Exists(target.FullName))
        {
            Directory.CreateDirectory(target.FullName);
        }

        int copyFileNum = 10;
        if (!copyFile)
        {
            copyFileNum *= 10;
        }

        foreach (FileInfo fi in source.GetFiles())
        {
            // FileList.t3lk is never copied or deleted by this walk.
            if (string.Equals(fi.Name, "FileList.t3lk"))
            {
                continue;
            }
            string destPath = Path.Combine(target.ToString(), fi.Name);
            if (copyFile)
            {
                if (!File.Exists(destPath))
                {
                    fi.CopyTo(destPath, true);
                }
            }
            else
            {
                if (File.Exists(destPath))
                {
                    File.Delete(destPath);
                }
            }
            
            mCopyedNum++;
            // mCopyedNum runs across the whole recursion, so updates come every 10th file overall
            // (every 100th in delete mode), with progress = mCopyedNum / mTotalFileNum.
            if (0 == mCopyedNum % copyFileNum)
            {
                ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
                if (eve != null)
                {
                    float progress = 1f;
                    if (mTotalFileNum > 0)
                    {
                        progress = (float)mCopyedNum / (float)mTotalFileNum;
                    }

                    eve.SetID(GameEventID.GEUpdateProgressChange);
                    eve.AddParameter(progress);
                }

                yield return 0;
            }
        }

        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
            yield return StartCoroutine(CopyAll(diSourceSubDir, nextTargetSubDir, copyFile));
        }
    }

    /// <summary>
    /// Adds this tree's files to mTotalFileNum and returns the running total, not just this tree's
    /// count, so callers must zero the field first, as Copy does. A missing directory adds nothing.
    /// </summary>
    int AllFileInDir(DirectoryInfo source)
    {
        if (!Directory.Exists(source.FullName))
        {
            return 0;
        }
        FileInfo[] fileInfos = source.GetFiles();
        foreach (FileInfo fi in fileInfos)
        {
            if (fi == null)
                continue;

            mTotalFileNum++;
        }

        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            AllFileInDir(diSourceSubDir);
        }
        return mTotalFileNum;
    }

    /// <summary>
    /// With copyAllFile and an existing local list, all entry flags are reset, the list is saved,
    /// and the run ends as a mini client because miniTag stays true. Otherwise
    /// GetStreamingAssetsDiff fills diffList and its result picks the mini or full end.
    /// </summary>
    void MergeFileList(bool copyAllFile)
    {
        List<DataInfo> diffList = new List<DataInfo>();
        bool miniTag = true;
        if (copyAllFile && null != mLocalFileListInfo)
        {
            DataListInfo.ResetAllFileFlag(ref mLocalFileListInfo);
            SaveFileList();
        }
        else
        {
            miniTag = DataListInfo.GetStreamingAssetsDiff(ref diffList, ref mLocalFileListInfo, mStreamingFileListInfo);
            if (diffList.Count > 0)
            {
                for (int i = 0; i < diffList.Count; ++i)
                {
                    DataInfo dataInfo = diffList[i];
                    if (dataInfo == null || null == mLocalFileListInfo)
                        continue;

                    DataInfo newDataInfo = mLocalFileListInfo.AddDataInfo(dataInfo.mType, dataInfo.mDataPath, dataInfo.mDataMD5, 0);
                    if (newDataInfo != null)
                    {
                        // With copyAllFile, the added entries are marked as not streaming files;
                        // otherwise each keeps the packaged entry's flag.
                        if (copyAllFile)
                        {
                            newDataInfo.mStreamFile = false;
                        }
                        else
                        {
                            newDataInfo.mStreamFile = dataInfo.mStreamFile;
                        }
                    }
                }
                // The list is written only when at least one diff entry was found.
                SaveFileList();
            }
        }

        if (miniTag)
        {
            MiniClientCopyEnd();
        }
        else
        {
            FullClientCopyEnd();
        }
    }

    void SaveFileList()
    {
        Debug.Log("InstallData SaveFileList");
        // A null list writes nothing and leaves any existing file untouched.
        if (null == mLocalFileListInfo)
            return;

        // Serializes the whole list with LitJson into FileList.t3lk; FileMode.Create replaces any
        // earlier file.
        string szJson = JsonMapper.ToJson(mLocalFileListInfo);

        string writePath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW);
        if (!Directory.Exists(writePath))
        {
            Directory.CreateDirectory(writePath);
        }
        string localPath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";
        FileStream fs = new FileStream(localPath, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(szJson);
        sw.Flush();
        sw.Close();
        fs.Close();
        sw = null;
        fs = null;
    }

    IEnumerator LoadStreamingFileList(bool copyFile)
    {
        Debug.Log("LoadStreamingFileList");
        // The bundle path is the StreamingAssets base followed by "DataAndroid/FileList.ab".
        string streamingFileListPath = string.Format("{0}{1}/FileList.ab",
                    StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_StreamingAssets),
                    "DataAndroid");
        Debug.Log(string.Format("LoadStreamingFileList streamingFileListPath = {0}", streamingFileListPath));
        WWW streamingFileListWww = new WWW(streamingFileListPath);

        yield return streamingFileListWww;

        // Any failure here or below (load error, missing bundle, missing or wrong-typed asset, bad
        // JSON) ends the run through MiniClientCopyEnd without loading or merging the local list.
        if (!string.IsNullOrEmpty(streamingFileListWww.error) || null == streamingFileListWww.assetBundle)
        {
            Debug.Log(string.Format("LoadStreamingFileList streamingFileListWww.error = {0}", streamingFileListWww.error));
            MiniClientCopyEnd();
            yield break;
        }

        Object obj = streamingFileListWww.assetBundle.Load("FileList");
        TextFileHolder config = obj as TextFileHolder;
        if (null == config)
        {
            // Unload(false) frees the bundle but keeps objects already loaded from it.
            streamingFileListWww.assetBundle.Unload(false);
            streamingFileListWww.Dispose();
            streamingFileListWww = null;
            MiniClientCopyEnd();
            yield break;
        }

        try
        {
            mStreamingFileListInfo = null;
            mStreamingFileListInfo = JsonMapper.ToObject<DataListInfo>(config.bin);
        }
        catch (System.Exception ex)
        {
            Debug.Log(string.Format("LoadStreamingFileList JsonMapper.ToObject<DataListInfo> error. ex = {0}", ex.ToString()));
            streamingFileListWww.assetBundle.Unload(false);
            streamingFileListWww.Dispose();
            streamingFileListWww = null;
            MiniClientCopyEnd();
            yield break;
        }

        streamingFileListWww.assetBundle.Unload(false);
        streamingFileListWww.Dispose();
        streamingFileListWww = null;


        ClientEvent eve2 = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUpdateProgressChange);
        if (eve2 != null)
        {
            eve2.SetID(GameEventID.GEUpdateProgressChange);
            eve2.AddParameter(1f);
        }

        yield return 0;

        // Must run before MergeFileList, which reads mLocalFileListInfo.
        LoadLocalFileList();

        MergeFileList(copyFile);
    }

    void LoadLocalFileList()
    {
        string localPath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";
        Debug.Log(" LoadLocalFileList localFileListPath = " + localPath);

        // Cleared first, so a missing or unparseable file leaves it null instead of holding an
        // earlier run's list.
        mLocalFileListInfo = null;
        if (!File.Exists(localPath))
        {
            Debug.Log("Local FileList.ab null" + localPath);
            return;
        }
        {

            Debug.Log(localPath);
            FileStream fileStream = new FileStream(localPath, FileMode.Open);
            StreamReader reader = new StreamReader(fileStream);
            // On a parse error, the exception is logged and the list stays null, so the merge
            // proceeds as if there were no local list.
            try
            {
                mLocalFileListInfo = JsonMapper.ToObject<DataListInfo>(reader.ReadToEnd());
                reader.Close();
                fileStream.Close();
                reader = null;
                fileStream = null;
            }
            catch (System.Exception e)
            {
                string reader_string = reader.ReadToEnd();
                if (reader_string == null)
                {
                    Debug.Log("reader.ReadToEnd() = null");
                }
                else
                {
                    Debug.Log("reader.ReadToEnd().Len = " + reader_string.Length);
                }
                Debug.Log(reader.ReadToEnd());
                Debug.Log(e.ToString());
                reader.Close();
                fileStream.Close();
                reader = null;
                fileStream = null;
            }
        }
    }
}
