/*
 * Runs the client's startup update: it plays an optional intro video, loads the system language
 * phrases, and installs bundled data when the app version changed or no local file list exists. It
 * then asks a remote endpoint for update control and the server list, with each answer arriving as
 * an event. Based on the returned upgrade code it either prompts for an app upgrade or starts the
 * resource update. The resource update compares the stored resource version with the server's,
 * downloads the server file list, diffs it against the local FileList.t3lk and hands the
 * differences to UpdateTool. Most paths end by starting LoadGameControl, whose completion moves
 * the game to login and destroys this controller and its helper objects. Steps pass control
 * through callbacks set on other singletons and through instance fields holding the local list,
 * the server list and the removal list.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using LitJson;
using System.Diagnostics.Contracts;
using Assets.Scripts.Logic.Utility;
using Common;

/// <summary>
/// Lazily created singleton MonoBehaviour; each step of the update chain either calls the next
/// method or sets it as a callback on another component, so breaking one link stops the whole
/// sequence silently.
/// </summary>
public class UpdateControllerEx : MonoBehaviour
{
    private static UpdateControllerEx mInst = null;
    /// <summary>
    /// The first access builds a GameObject named "UpdateCon" and adds this component; after
    /// OnDestroy clears mInst, the next access builds a fresh one.
    /// </summary>
    public static UpdateControllerEx instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject selfObj = new GameObject("UpdateCon");
                // Keeps the controller, its coroutines and its Invoke timers alive across scene
                // loads that happen during the update.
                DontDestroyOnLoad(selfObj);
                mInst = selfObj.AddComponent<UpdateControllerEx>();
            }

            return mInst;
        }
    }

    /// <summary>
    /// Filled from FileList.t3lk by LoadLocalDataListInfo and replaced on each successful reload;
    /// CreateUnZipInfo and SaveFileList do nothing while it is null.
    /// </summary>
    public DataListInfo mLocalDataListInfo = null;                              //本地的DataList

    private DataListInfo mServerDataListInfo = null;                            //服务器的DataList
    /// <summary>
    /// Filled by reference in DataListInfo.GetDiff together with UpdateTool's download list.
    /// </summary>
    private List<DataInfo> mRemoveData = new List<DataInfo>();
    /// <summary>
    /// When true, BeginUpdate shows the load panel at once instead of after a 0.1 second delay.
    /// </summary>
    private bool mMovePlaying = false;                                          //视频是否播放
    /// <summary>
    /// Set only by DownMiniClient; UpdateComplete uses it to tell the first mini-client pass from
    /// the pass after the mini download.
    /// </summary>
    private bool mDownMini = false;

    /// <summary>
    /// Holds the saveResVer flag across the asynchronous gap between LoadAllConfig and its callback
    /// LoadAllConfigEnd.
    /// </summary>
    protected bool mSaveResVer = true;

    void Awake()
    {
        // The update-control response runs OnRequestUpdateControl, which sends the server-list
        // request; the server-list response runs OnRequestSrvList, which decides on upgrades. The
        // handler names are thus one step ahead of the events that trigger them.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateControl, OnRequestUpdateControl);        //远程cgi返回更新cgi
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIUpdateShardList, OnRequestSrvList);          //远程cgi返回服务器列表cgi
    }

    void OnDestroy()
    {
        // Clearing the static lets the instance property rebuild the controller after
        // OnLoadComplete destroys this object, and the handler removal stops stale callbacks.
        mInst = null;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateControl, OnRequestUpdateControl);        
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIUpdateShardList, OnRequestSrvList);
        mLocalDataListInfo = null;
        mServerDataListInfo = null;
        mRemoveData.Clear();
    }

    void Update()
    {
    }

    //播放视频
    public void BeginUpdate()
    {
        // Entry point of the whole sequence; it marks the game enabled before anything is loaded.
        xyjClient.mGameEnable = true;
        ClientCommon.Log("BeginUpdate");
        PlatformManger.instance.EventNodeCollectionFunc(7, 0, "StartUpdata");

        if (mMovePlaying)
        {
            ShowLoadScenePanel();
        }
        else
        {
            // Invoke looks the method up by its name string, so renaming ShowLoadScenePanel would
            // silently stop the update from starting.
            Invoke("ShowLoadScenePanel", 0.1f);
        }
    }

    //显示加载界面
    void ShowLoadScenePanel()
    {
        int bShow = PlayerPrefs.GetInt("T3SS.video_play_flag", 0);
        // The video plays only when the file is found among the stream files. Korean-language
        // clients get the Hidden control mode, so input cannot cancel playback; other clients can
        // skip with input.
        if (DataListInfo.FindStreamFile("ss_start.mp4"))
        {
            if (xyjClient.mADIDConfg.Lang == "kr")
                Handheld.PlayFullScreenMovie("ss_start.mp4", Color.black, FullScreenMovieControlMode.Hidden);
            else
                Handheld.PlayFullScreenMovie("ss_start.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

            Singleton<AudioManager>.GetInstance().SwitchAudio(true);
            PlayerPrefs.SetInt("T3SS.video_play_flag", 1);
            PlayerPrefs.Save();
        }

        // The update coroutine starts whether or not a video was played.
        StartCoroutine(BeginUpdateNow());
    }

    IEnumerator BeginUpdateNow()
    {
        // Raises the back-texture change event with true, then waits one frame before loading
        // language data.
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELoadSceneChangeBackTexture);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneChangeBackTexture);
            eve.AddParameter(true);
        }
        yield return 0;

        // A missing language file skips all network steps and goes straight to UpdateFailed, which
        // loads the game from local data.
        if (!LoadSystemLang())
        {
            Debug.Log("LoadSystemLang Failed UpdateFailed");
            UpdateFailed();
            yield break;
        }

        DetectData();
    }

    //读取系统的中英文配置
    protected bool LoadSystemLang()
    {
        ClientCommon.Log("LoadSystemLang");
        // Resources.Load returns null for a missing asset, and the cast below returns null for an
        // asset of another type; both cases log the same message and report failure.
        UnityEngine.Object aDataFile = Resources.Load(PkgSetting.NameSystemLang);
        if (aDataFile == null)
        {
            Debug.LogError(PkgSetting.NameSystemLang + " Not Found!!!");
            return false;
        }

        TextAsset aTextAsset = aDataFile as TextAsset;

        if (aTextAsset == null)
        {
            Debug.LogError(PkgSetting.NameSystemLang + " Not Found!!!");
            return false;
        }

        ScriptsLoader.LoadSystemLangPhraseFile(aTextAsset.bytes);

        return true;
    }

    /// <summary>
    /// Reads the bundled fileinfo_android XML MD5 table, loads the local file list, and lets
    /// DataListInfo.ResetFilesMd5 apply the table. The list is rewritten only when that call
    /// reports a change. A missing asset, a failed parse or a missing local list each return
    /// without doing anything.
    /// </summary>
    void ResetFileMd5()
    {
        //读取资源MD5配置文件
        TextAsset asset = null;

        asset = Resources.Load("fileinfo_android") as TextAsset;
        if (asset == null)
        {
            return;
        }

        string FileData = asset.text;
        FileMd5List standardMd5List = GenericXmlSerializer.ReadFromXmlString<FileMd5List>(FileData);
        if (standardMd5List == null)
        {
            return;
        }

        //读取本地FileMd5
        UpdateLocalDataListInfo();
        if (mLocalDataListInfo == null)
        {
            return;
        }

        bool bFileListChanged = DataListInfo.ResetFilesMd5(ref mLocalDataListInfo, standardMd5List);
        if (bFileListChanged)
        {
            SaveFileList();
        }
    }

    public void SaveFileList()
    {
        // FileMode.Create truncates any existing FileList.t3lk, so the file is replaced wholesale
        // by the JSON of mLocalDataListInfo.
        string strPath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";
        if (mLocalDataListInfo == null)
        {
            return;
        }

        string fileListString = JsonMapper.ToJson(mLocalDataListInfo);

        FileStream fileList = new FileStream(strPath, FileMode.Create);
        StreamWriter writer = new StreamWriter(fileList);
        writer.Write(fileListString);
        writer.Flush();
        writer.Close();
        fileList.Close();
        writer = null;
        fileList = null;
    }

    //先分析DataList.
    protected void DetectData()
    {
        //获取资源和应用程序版本号
        ClientCommon.Log("DetectData");
        // Chooses between a first-time install and going straight to the update-control request.
        PluginTool.instance.VersionCode = xyjClient.mResVersion.AppVersionInt;
        string filelist = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";
        bool bExist = System.IO.File.Exists(filelist);
        // PlayerPrefs.GetInt returns 0 for a missing key. A fresh install therefore differs from
        // any nonzero current version and takes the install branch, as does a missing
        // FileList.t3lk.
        int appV = PlayerPrefs.GetInt(xyjClient.GetClientVersionName());

        if (appV != xyjClient.mResVersion.AppVersionInt || !bExist)    //第一次安装
        {
            // Only when the stored app version equals 10206 are the local MD5 values reset before
            // the bundled data is installed.
            if (appV == 10206)
            {
                ResetFileMd5();
            }

            //安装应用程序内置资源
            InstallDataControl.instance.OnInstallComplete = this.RequestUpdateControl;
            InstallDataControl.instance.CopyFileList();
        }
        else
        {                
            RequestUpdateControl();     
        }
    }

    //拷贝数据
    void CopyAllFiles()
    {
        // Uses the same installer as DetectData, but its completion leads to the app upgrade in
        // OnInstallComplete rather than to the update-control request.
        InstallDataControl.instance.OnInstallComplete = this.OnInstallComplete;
        InstallDataControl.instance.CopyBegin(true);
    }

    void OnInstallComplete()
    {
        ClientCommon.Log("OnInstallComplete");
        // If the upgrade address contains "store=true", its last 11 characters are cut off and the
        // rest is opened in the web view. For example, a 60-character address becomes its first 49
        // characters. Otherwise the address is downloaded by UpdateTool into the temp folder.
        if (Singleton<ServiceManager>.GetInstance().AppUpgradeAddr.Contains("store=true"))
        {
            int nLen = Singleton<ServiceManager>.GetInstance().AppUpgradeAddr.Length;
            string strURL = Singleton<ServiceManager>.GetInstance().AppUpgradeAddr.Substring(0, nLen - 11);
            Singleton<WebViewManager>.GetInstance().LoadURL(strURL);
        }
        else
        {
            UpdateTool.instance.cachePath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW)
                + "/temp/";
            StartCoroutine(UpdateTool.instance.HttpDownLoad(Singleton<ServiceManager>.GetInstance().AppUpgradeAddr));
        }
    }

    #region 发送CGI请求
    /// <summary>
    /// 发送CGI检测应用程序
    /// </summary>
    public void RequestUpdateControl()
    {
        // Shows the load panel and sets its top text before validating the URL, so the panel stays
        // up even when the request cannot be sent.
        GameUIManager.instance.ShowWindow("load_scene_panel", true);
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (eve != null) eve.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_CONTROL"));

        ClientCommon.Log("RequestUpdateControl");
        // Without DomainSettings or an update-control URL, the message box has no callback and the
        // method returns, so the update chain stops here.
        if (Singleton<LoginManager>.GetInstance().DomainSettings == null ||
            string.IsNullOrEmpty(Singleton<LoginManager>.GetInstance().DomainSettings.UpdateControlUrl))
        {
            string sTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_WARRING");
            string sOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_UPDATECONTROLURL");
            SystemMessageBox.ShowCancel(sTitle, sOK, "Cancel", null);
            return;
        }
        // The reply comes back through the GEUpdateControl event registered in Awake.
        Singleton<ServiceManager>.GetInstance().RequestUpdateControl(Singleton<LoginManager>.GetInstance().DomainSettings.UpdateControlUrl, xyjClient.mResVersion.AppVersionInt);
    }

    /// <summary>
    /// 发送CGI获取服务器列表
    /// </summary>
    /// <param name="eve"></param>
    private void OnRequestSrvList(ClientEvent eve)
    {
        // Runs when the server-list response event fires and branches on the AppForceUpgrade code
        // now held by ServiceManager.
        ClientEvent event1 = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (event1 != null) event1.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_DETECTING"));

        // The callback strings combine the "UpdateCon" name given to this object's GameObject with
        // the names of this class's string-parameter methods, so renaming either requires matching
        // changes here. A forced upgrade offers only the button that leads to ForceUpdateClient.
        if (Singleton<ServiceManager>.GetInstance().AppForceUpgrade == UpdateControl.EControlCode.CC_AppForceUpgrade)
        {
            string sTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_UPDATE_TITLE");
            string sOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_UPDATE_OK");
            string sContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_FORCEUPDATE");
            SystemMessageBox.ShowCancel(sTitle, sContent, sOK, "UpdateCon:ForceUpdateClient:");
            if (Debug.isDebugBuild)
            {
                ClientCommon.Log(" 提示版本号过低，请更新应用程序, 强制更新; ");
            }

            PlatformManger.instance.EventNodeCollectionFunc(11, 0, "BigVersionNotSame");
        }
        else if (Singleton<ServiceManager>.GetInstance().AppForceUpgrade == UpdateControl.EControlCode.CC_AppCanUpgrade)
        {
            // A recommended upgrade offers cancel, which continues with the resource update, and
            // OK, which upgrades the app.
            string sTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_UPDATE_TITLE");
            string sOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_UPDATE_OK");
            string sCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_UPDATE_CANCEL");
            string sContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ADVICEUPDATE"); ;

            SystemMessageBox.ShowCancelAndOther(sTitle, sContent, sCancel, sOK,
                "UpdateCon:StartUpdate:", "UpdateCon:ForceUpdateClient:");
            if (Debug.isDebugBuild)
            {
                ClientCommon.Log(" 提示版本号过低，请更新应用程序, 推荐更新; ");
            }
            PlatformManger.instance.EventNodeCollectionFunc(11, 0, "BigVersionNotSame");
        }
        else
        {
            // No upgrade is required, so the resource update begins.
            StartCoroutine(StartUpdate());
        }
    }

    private void OnRequestUpdateControl(ClientEvent eve)
    {
        // Runs on the update-control response, then sends the server-list request whose reply
        // triggers OnRequestSrvList.
        ClientEvent event2 = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (event2 != null) event2.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_SERVERLIST"));

        ClientCommon.Log("OnRequestUpdateControl");
        // A missing server-list URL shows a message with no callback and halts the chain.
        if (Singleton<LoginManager>.GetInstance().DomainSettings == null ||
            string.IsNullOrEmpty(Singleton<LoginManager>.GetInstance().DomainSettings.SrvListUrl))
        {
            string sTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_WARRING");
            string sOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_SRVLISTURL");
            SystemMessageBox.ShowCancel(sTitle, sOK, "Cancel", null);
            return;
        }
        Singleton<ServiceManager>.GetInstance().RequestServerList(Singleton<LoginManager>.GetInstance().DomainSettings.SrvListUrl, xyjClient.mResVersion.AppVersionInt);
    }
    #endregion

    //开始更新数据
    public IEnumerator StartUpdate(string param = "")
    {
        ClientCommon.Log("StartUpdate");
        // StartUpdate may be entered from OnRequestSrvList or from the recommended-upgrade cancel
        // button.
        PlatformManger.instance.EventNodeCollectionFunc(12, 0, "StartUpdataResource");

        // A mini client waits for its configuration to finish loading before the versions are
        // compared.
        if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
        {
            yield return StartCoroutine(MiniClientUpdater.instance.LoadConf());
        }

        //本地资源版本
        int clientResV = PlayerPrefs.GetInt(xyjClient.GetResVersionName());

        // With MustUpdate, any mismatch downloads the server list, including a local version above
        // the server's. Otherwise only a lower local version does. Example: local 105 and server
        // 104 download under MustUpdate but go to CheckResource without it.
        if (xyjClient.mStaticConfigSetting.MustUpdate && clientResV != Singleton<ServiceManager>.GetInstance().VersionInt32)
        {
            StartCoroutine(LoadFileListFromServer());
        }
        else if (clientResV < Singleton<ServiceManager>.GetInstance().VersionInt32)
        {
            StartCoroutine(LoadFileListFromServer());
        }
        else
        {
            CheckResource();
        }
    }

    //检测本地数据
    public void CheckResource()
    {
        // An unreadable local list or a failed resource check both fall back to downloading the
        // server list.
        bool bResult = UpdateLocalDataListInfo();
        if (!bResult)
        {
            StartCoroutine(LoadFileListFromServer());
            return;
        }

        ClientCommon.Log("CheckResource");
        //先检测资源
        bResult = DataListInfo.CheckAllRes(mLocalDataListInfo);
        if (!bResult)
        {
            StartCoroutine(LoadFileListFromServer());
            return;
        }

        Debug.Log(string.Format("CheckResource Succeed UpdateComplete false!"));
        // Passing false leaves the stored resource version untouched, because nothing was
        // downloaded.
        UpdateComplete(false);
    }

    //1. 读取服务器文件列表
    private IEnumerator LoadFileListFromServer()
    {
        ClientEvent event1 = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
        if (event1 != null) event1.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_FILELIST"));

        ClientCommon.Log("LoadFileListFromServer");
        // The primary list comes from the server base path; on error the standby path with
        // "DataAndroid/FileList.ab" is tried once.
        string fileListPath = string.Format("{0}FileList.ab", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_Server));
        WWW fileListWWW = new WWW(fileListPath);
        yield return fileListWWW;
        if (!string.IsNullOrEmpty(fileListWWW.error))
        {
            Debug.Log(fileListWWW.url.ToString() + " has error " + fileListWWW.error);

            fileListPath = string.Format("{0}{1}/FileList.ab", Singleton<ServiceManager>.GetInstance().StandbyDataPath, "DataAndroid");
            ClientCommon.Log("loadFileList from stanby path = " + fileListPath);
            fileListWWW = new WWW(fileListPath);


            yield return fileListWWW;
            if (!string.IsNullOrEmpty(fileListWWW.error))
            {
                ClientCommon.Log(fileListWWW.url.ToString() + " has error " + fileListWWW.error);

                // When both sources fail, debug builds show a message whose OK runs UpdateFailed
                // and append the URL and error to it; other builds call UpdateFailed directly.
                if (Debug.isDebugBuild)
                {
                    string strTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_NETWORKERROR");
                    string strMsg = GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_FILELISTNOTFOUND");
                    if (Debug.isDebugBuild)
                    {
                        strMsg = string.Format("{0}\n{1} {2}", strMsg, fileListWWW.url, fileListWWW.error);
                    }
                    string strOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
                    string cancelDele = string.Format("UpdateCon:UpdateFailed:");

                    SystemMessageBox.ShowCancel(strTitle, strMsg, strOK, cancelDele);
                }
                else
                {
                    Debug.Log("LoadFileListFromServer Failed UpdateFailed");
                    UpdateFailed();
                }
                yield break;
            }
        }

        // The downloaded bundle must contain an asset named "FileList" of type TextFileHolder;
        // anything else ends in UpdateFailed.
        if (fileListWWW.assetBundle == null)
        {
            Debug.Log("LoadFileListFromServer fileListWWW.assetBundle == null UpdateFailed");
            UpdateFailed();
            yield break;
        }

        UnityEngine.Object obj = fileListWWW.assetBundle.Load("FileList");
        TextFileHolder config = obj as TextFileHolder;
        if (config == null)
        {
            Debug.Log("LoadFileListFromServer config == null UpdateFailed");
            UpdateFailed();
            yield break;
        }

        //反序列化FileList
        mServerDataListInfo = null;
        // A parse error is only logged and leaves the server list null, which leads to
        // UpdateComplete(false) below rather than UpdateFailed.
        try
        {
            mServerDataListInfo = JsonMapper.ToObject<DataListInfo>(config.bin);
        }
        catch (Exception ex)
        {
            Debug.LogWarning("mServerDataListInfo ===== null" + ex.ToString());
        }

        // Unload(true) also destroys the objects loaded from the bundle, so config must already be
        // parsed at this point.
        fileListWWW.assetBundle.Unload(true);
        fileListWWW.Dispose();

        if (mServerDataListInfo != null)
        {
            ParseDownLoadAndRemoveData();
        }
        else
        {
            Debug.Log(string.Format("LoadFileListFromServer Succeed UpdateComplete false!"));
            UpdateComplete(false);
        }
    }

    /// <summary>
    /// Returns false when the file is missing or its JSON cannot be parsed. Only a successful parse
    /// replaces mLocalDataListInfo; on failure the previous value stays.
    /// </summary>
    private bool LoadLocalDataListInfo(string path)
    {
        if (!System.IO.File.Exists(path))
        {
            Debug.Log(path);
            return false;
        }

        //读取本地DataList
        FileStream fileStream = new FileStream(path, FileMode.Open);
        StreamReader reader = new StreamReader(fileStream);
        try
        {
            mLocalDataListInfo = JsonMapper.ToObject<DataListInfo>(reader.ReadToEnd());
            reader.Close();
            fileStream.Close();
            reader = null;
            fileStream = null;
        }
        catch (Exception er)
        {
            // The failure branch logs diagnostics, closes both streams and reports failure so
            // callers can fall back.
            string ss = reader.ReadToEnd();
            if (ss == null)
            {
                Debug.Log("reader.ReadToEnd() = null");
            }
            else
            {
                Debug.Log("reader.ReadToEnd().Len = " + ss.Length);
            }
            Debug.Log(reader.ReadToEnd());
            Debug.Log(er.ToString());
            reader.Close();
            fileStream.Close();
            reader = null;
            fileStream = null;
            return false;

        }

        return true;
    }

    private bool UpdateLocalDataListInfo()
    {
        // Every load of the local list uses this same FileList.t3lk path under the writable local
        // folder.
        string strPath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/FileList.t3lk";
        bool bSucceed = LoadLocalDataListInfo(strPath);
        return bSucceed;
    }

    //解析需要下载和删除的文件列表
    protected void ParseDownLoadAndRemoveData()
    {
        ClientCommon.Log("ParseDownLoadAndRemoveData");
        // Without a readable local list, the server list is diffed against an empty one.
        bool bResult = UpdateLocalDataListInfo();
        if (!bResult)
        {
            mLocalDataListInfo = new DataListInfo();
        }

        // GetDiff fills UpdateTool's download list and mRemoveData by reference from the local and
        // server lists.
        DataListInfo.GetDiff(ref UpdateTool.instance.mDownData, ref mRemoveData, mLocalDataListInfo, mServerDataListInfo);

        // A mini client whose updater succeeded lets MiniClientUpdater adjust the download list
        // before any download starts.
        if (Singleton<MiniClientControl>.GetInstance().bMiniClient && MiniClientUpdater.instance.updateSucceed)
        {
            MiniClientUpdater.instance.CheckUpdateRes(ref UpdateTool.instance.mDownData);
        }

        TryContinueDownLoad();
    }

    private void TryContinueDownLoad()
    {
        // Also entered from DownMiniClient, which supplies its own download list.
        ClientCommon.Log("Begin Download Diff Resouce,  count " + UpdateTool.instance.mDownData.Count);
        //开始下载数据
        UpdateTool.instance.Clear();
        //统计总的数据文件大小
        uint dataTotalSize = 0;
        // The total is the sum of mSize over all pending entries, held in a uint.
        for (int i = 0; i < UpdateTool.instance.mDownData.Count; ++i)
        {
            dataTotalSize += UpdateTool.instance.mDownData[i].mSize;
        }

        // On a carrier data network, a total above DonwLoadCudeOn * 1024 (in mSize units) asks the
        // user first. The dialog shows the total divided by 1024 twice with two decimals, so
        // 3145728 shows as 3.00.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork &&
            dataTotalSize > xyjClient.mStaticConfigSetting.DonwLoadCudeOn * 1024)
        {
            float size = dataTotalSize / 1024.0f / 1024;
            string sTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_WARRING");
            string strMsg = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_REACHABLEVIACARRIERDATANETWORK");
            strMsg = string.Format(strMsg, size.ToString("0.00"));
            string strOk = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_CONTINUE");
            string strCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
            // The continue button carries the total as text; cancel has no callback and stops the
            // update.
            string okDele = string.Format("UpdateCon:ContinueDownLoad:{0}", dataTotalSize);

            SystemMessageBox.ShowCancelAndOther(sTitle, strMsg, strCancel, strOk, null, okDele);
            return;
        }


        // Converting to a string lets the dialog path and the direct path share ContinueDownLoad's
        // single string parameter.
        ContinueDownLoad(dataTotalSize.ToString());
    }

    //开始更新数据
    private void ContinueDownLoad(string param)
    {

        ClientCommon.Log("Continue_DownLoad param = " + param);
        // Convert.ToUInt32 would throw on non-numeric text; both callers here pass a uint's
        // ToString.
        uint dataTotalSize = Convert.ToUInt32(param);
        ClientCommon.Log("Continue_DownLoad downLoadSize = " + dataTotalSize);

        int totalCout = UpdateTool.instance.mDownData.Count;
        if (totalCout > 0)
        {
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTopTextChange);
            if (eve != null)
            {
                eve.SetID(GameEventID.GEUpdateTopTextChange);
                eve.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("UPDATE_UPDATEING"));
            }

            eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateTotalCountChange);
            if (eve != null)
            {
                eve.SetID(GameEventID.GEUpdateTotalCountChange);
                eve.AddParameter(totalCout);
                eve.AddParameter(dataTotalSize);
            }

            //更新自己
            UpdateTool.instance.cachePath = StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW) + "/temp/";
            // UpdateTool calls UpdateComplete once its self-update download finishes, continuing
            // the chain from there.
            UpdateTool.instance.OnDoUpdateSelfComplete = this.UpdateComplete;
            ClientCommon.Log("HardWareQuality.GetQualityLevel() = " + HardWareQuality.HardWareLevel);
            // A hardware level above 1 allows 2 concurrent downloads; lower levels allow 8.
            if (HardWareQuality.HardWareLevel > 1)
            {
                UpdateTool.instance.mMaxDownLoadingCount = 2;
            }
            else
            {
                UpdateTool.instance.mMaxDownLoadingCount = 8;
            }

            UpdateTool.instance.mTotalDownLoadCount = totalCout;
            UpdateTool.instance.DoUpdateSelf();
        }
        else
        {
            // With nothing to download, completion saves the server resource version as the local
            // one.
            Debug.Log("ContinueDownLoad totalCout <= 0 UpdateComplete true");
            UpdateComplete();
        }
    }

    //升级整包
    private void ForceUpdateClient(string param)
    {
        // When ServiceManager's CopyRes is positive, all files are copied first and
        // OnInstallComplete runs as the copy callback; otherwise the upgrade starts at once.
        if (Singleton<ServiceManager>.GetInstance().CopyRes > 0)
        {
            CopyAllFiles();
        }
        else
        {
            OnInstallComplete();
        }
    }

    //更新完成后
    public void UpdateEnd(bool saveResVer = true)
    {
        // Saving the server version makes the next StartUpdate compare against it. The unzip queue
        // is then built and the game loaded, with OnLoadComplete as the final callback.
        PlatformManger.instance.EventNodeCollectionFunc(13, 0, "UpdataSuccess");
        if (saveResVer)
        {
            Debug.Log(string.Format("Save Res {0} {1}", xyjClient.GetResVersionName(), Singleton<ServiceManager>.GetInstance().VersionInt32));
            PlayerPrefs.SetInt(xyjClient.GetResVersionName(), Singleton<ServiceManager>.GetInstance().VersionInt32);
            PlayerPrefs.Save();
        }

        CreateUnZipInfo();
        LoadGameControl.GetInstance().OnLoadComplete = OnLoadComplete;
        LoadGameControl.GetInstance().StartLoadGame();
    }

    public void DownMiniClient(List<DataInfo> dataList)
    {
        // Copies the entries into a new list, so later changes to UpdateTool's list do not alter
        // the caller's list.
        List<DataInfo> downList = new List<DataInfo>();

        for (int i = 0; i < dataList.Count; i++)
        {
            downList.Add(dataList[i]);
        }

        UpdateTool.instance.mDownData = downList;

        // Marks the mini download so UpdateComplete finishes the update instead of loading configs
        // again.
        mDownMini = true;
        TryContinueDownLoad();
    }

    protected void UpdateComplete(bool saveResVer = true)
    {
        Debug.Log("UpdateComplete");

        // On the first mini-client pass, all configs are loaded and the mini-client dialog decides
        // what follows. After a mini download, the mini data is parsed and the update ends
        // normally.
        if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
        {
            if (!mDownMini)
            {
                LoadAllConfig(saveResVer);
                return;
            }

            MiniClientUpdater.instance.ParseDownLoadAndRemoveData();
        }

        UpdateEnd(saveResVer);
    }

    //加载所有的配置
    protected void LoadAllConfig(bool saveResVer)
    {
        mSaveResVer = saveResVer;

        // Forces local paths before loading the all-scene bundle; LoadAllConfigEnd runs when the
        // loader finishes.
        StreamingLoader.useLocalPath = true;

        WWWLoaderManager.instance.LoadResources(
        PkgSetting.PkgAllSceneAsset,
        LoadAllConfigEnd,
        AssetType.AssetType_AssetBundle,
        AssetPRI.DownloadPRI_Common, AssetLoadType.Default
        );
    }

    protected void LoadAllConfigEnd(Loader wwwLoader)
    {
        bool bSucceed = ResourceConfigManager.instance.LoadAllConfig(wwwLoader);
        // The dialog receives the flag saved in LoadAllConfig, since the loader callback cannot
        // carry it.
        Singleton<MiniClientControl>.GetInstance().ShowMiniClientUpdateDialog(mSaveResVer);
    }

    protected void CreateUnZipInfo()
    {
        // Needs the static config, its zip list and the local file list; if any is null, no unzip
        // work is queued.
        if (xyjClient.mStaticConfigSetting == null || xyjClient.mStaticConfigSetting.mZipFileList == null || mLocalDataListInfo == null)
        {
            return;
        }

        for (int i = 0; i < xyjClient.mStaticConfigSetting.mZipFileList.Count; i++)
        {
            ZipFileInfo item = xyjClient.mStaticConfigSetting.mZipFileList[i];
            if (item == null)
            {
                continue;
            }

            // Each zip is looked up in the local list as "DataAndroid/" plus its file name, under
            // the list type given by ZipFileType; entries not found are skipped.
            DataInfo dataInfo = mLocalDataListInfo.GetDataInfo((DataListType)item.ZipFileType, string.Format("{0}/{1}", "DataAndroid", item.ZipFile));
            if (dataInfo == null)
            {
                continue;
            }

            string currMd5 = dataInfo.mDataMD5;
            string oldMd5 = PlayerPrefs.GetString(item.UnZipFile);
            bool bOldZipDelete = false;
            // The MD5 stored under the UnZipFile key is compared with the current one. A mismatch
            // records the new MD5 and marks the old unzipped data for deletion.
            if (string.Equals(currMd5, oldMd5))
            {
                bOldZipDelete = false;
            }
            else
            {
                bOldZipDelete = true;
                PlayerPrefs.SetString(item.UnZipFile, currMd5);
            }

            string unzipPath = string.Format("{0}/{1}/{2}.bytes", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_WriteLocalNoWWW),
                xyjClient.mStaticConfigSetting.UnZipFolder, item.UnZipFile);

            // Any existing unzipped .bytes file is deleted before queueing, whether or not the MD5
            // changed.
            if (System.IO.File.Exists(unzipPath))
            {
                System.IO.File.Delete(unzipPath);
            }

            Singleton<UnZipFileManager>.GetInstance().AddUnZipInfo(item.UnZipFile, unzipPath, bOldZipDelete);
        }
    }

    //failed之后，使用本地文件
    protected void UpdateFailed(string param = "")
    {
        Debug.Log("UpdateFailed");
        // Pauses the mini client, reloads the local list so unzip info reflects the files on disk,
        // and starts the game without saving a resource version.
        if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
        {
            Singleton<MiniClientControl>.GetInstance().ForcePause(true);
        }

        //更新机器上面的FileList文件
        UpdateLocalDataListInfo();

        CreateUnZipInfo();
        LoadGameControl.GetInstance().OnLoadComplete = OnLoadComplete;
        LoadGameControl.GetInstance().StartLoadGame();
    }

    protected void OnLoadComplete()
    {
        ClientCommon.Log("OnLoadComplete");

        // Final step: it restores the back texture, closes the load panel, enters the login state,
        // preloads UI and starts the SDK.
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELoadSceneChangeBackTexture);
        if (eve != null)
        {
            eve.SetID(GameEventID.GELoadSceneChangeBackTexture);
            eve.AddParameter(true);
        }
        T3MemoryManager.GetInstance().ConfigLoaded();
        GameUIManager.instance.CloseWindowToRollback("load_scene_panel");

        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);

        Singleton<PushMsgManger>.GetInstance().UpdatePushMsg();

        GameUIManager.instance.PreLoadUIResource();
        AntibotManager.GetInstance().InitSDK();

        int bShow = PlayerPrefs.GetInt("T3SS.ss_start_2", 0);
        // The second video plays whenever its file is present, and the flag is then set to 1.
        if (DataListInfo.FindStreamFile("ss_start_2.mp4"))
        {
            Handheld.PlayFullScreenMovie("ss_start_2.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
            Singleton<AudioManager>.GetInstance().SwitchAudio(true);
            PlayerPrefs.SetInt("T3SS.ss_start_2", 1);
            PlayerPrefs.Save();
        }

        // After marking the update finished, the LoadGameControl component and the installer,
        // update tool and controller objects are destroyed. OnDestroy then unregisters the
        // handlers and resets the singleton.
        xyjClient.mUpdateEnd = true;

        GameObject.Destroy(LoadGameControl.GetInstance());

        GameObject.Destroy(InstallDataControl.instance.gameObject);
        GameObject.Destroy(UpdateTool.instance.gameObject);
        GameObject.Destroy(gameObject);
    }
}
