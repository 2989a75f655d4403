/*
 * Unity component that boots the client. Awake creates persistent managers and path-finding
 * objects, constructs xyjClient, and starts five configuration loads. Three loads (server list,
 * channel id, resource version) go through WWWLoaderManager callbacks, and two (client code
 * control, login config) are coroutines that read StreamingAssets. Each successful load sets its
 * flag and calls OnInit, which only proceeds once all five flags are true; it then initialises the
 * client and platform managers and switches to the EGameUpdate state. Every frame, the component
 * advances ClientTime, forwards the delta to xyjClient, and handles Escape. It also reacts to
 * focus, pause and quit.
 */
using UnityEngine;
using System;
using System.IO;
using Common;
using System.Collections;
using T3GameClient;
using System.Xml.Serialization;


public class xyjClientProxy : MonoBehaviour
{
    xyjClient mXyjClient = null;
    static GameObject mGo = null;
    /// <summary>
    /// Set at the end of Awake so that a second Awake does nothing.
    /// </summary>
    bool mInitialized = false;
    bool mIpConfigLoaded = false;
    bool mResConfigLoaded = false;
    /// <summary>
    /// Each flag is set by one load; OnInit waits until all five are true.
    /// </summary>
    bool mADIDConfigLoaded = false;
    bool mLoginConfigLoaded = false;
    bool mClinetCodeControlLoaded = false;

    /// <summary>
    /// Bare file names. The WWWLoaderManager callbacks receive them as given, while the coroutines
    /// prefix them with the StreamingAssets base path.
    /// </summary>
    protected string mADID = "ad_id.xml";
    protected string mSrvlistUrl = "srvlist_url_release.xml";
    protected string mResVersionConfig = "res_version.xml";
    protected string mLoginConfig = "login_config.xml";
    protected string mPlatForm = "platform_conf.xml";
    protected string mClientCodeControl = "client_code_diff_control.xml";

    public xyjClientProxy()
    {
    }

    public void ObjectInit()
    {
        // Every object built here is marked DontDestroyOnLoad so that it survives scene changes.
        DontDestroyOnLoad(this.gameObject);

        //targetFrameRate是帧率，下面是将游戏设置为30帧。
        Application.targetFrameRate = 30;

        //实例化gameobject，名称叫PathGridWithObsAndHeight。
        GameObject go = new GameObject("PathGridWithObsAndHeight");

        //新建一个PathGridComponent类的变量path，这个变量就是给go添加一个PathGridComponent组件。
        PathGridComponent path = go.AddComponent<PathGridComponent>();
        //判断路径是否为空
        if (null != path)
        {
        }
        //从这之后都是各种添加属性
        go.AddComponent<ObstacleGridComponent>();
        go.AddComponent<HeightmapComponent_UnityTerrain>();
        DontDestroyOnLoad(go);

        //实例化一个对象，名为PathManager
        GameObject goPathManager = new GameObject("PathManager");

        PathManagerComponent pathManager = goPathManager.AddComponent<PathManagerComponent>();
        if (null != pathManager)
        {
            // Gives the path manager the grid component created above as its terrain source.
            pathManager.m_pathTerrainComponent = path;
        }
        DontDestroyOnLoad(goPathManager);

        mXyjClient = new xyjClient();
        // The client is given this persistent object as its own gameObject.
        mXyjClient.gameObject = this.gameObject;
        
    }

    void Awake()
    {
        if (mInitialized)
            return;
        HardWareQuality.mIsFirst = true;

        GameObject goPoolManager = new GameObject("PoolManager");
        DontDestroyOnLoad(goPoolManager);
        goPoolManager.AddComponent<PoolManager>();
        // The pool and memory managers are created before the UI and configuration, which are
        // loaded next.
        T3MemoryManager.CreateInstance().Init();

        //先加载UI资源
        GameUIManager.CreateInstance();
        ScriptsLoader.LoadStaticConfig();
        GameUIManager.instance.CloseWindowToRollback("load_scene_panel");

        // Runs after the static configuration has loaded and before any of the five loads below
        // are started.
        ObjectInit();

        //加载ClientCodeDiffControl
        StartCoroutine(LoadClientCodeControl());   
        //加载Ip配置
        bool b = LoadSrvListUrl();
        if (!b)
            return;

        //加载渠道id
        LoadADID();

        LoadResVersion();

        //加载系统信息
        PlatformSysInfo.GetSysInfos();

        // Login config loads as a coroutine, just like the code-control file started above.
        StartCoroutine(LoadLoginConfig());

        // Loads are only started here; they finish later, and OnInit runs when the last one
        // completes.
        mInitialized = true;

        // 获取机型信息        
        HardWareQuality.InitQalityInfo();
        HardWareQuality.GetHardWarePerformance();
    }


    /// <summary>
    /// OnSrvListUrlComplete
    /// </summary>
    void OnSrvListUrlComplete(Loader DepWWWLoader)
    {
        Loader WWWLoader = DepWWWLoader;
        if (!string.IsNullOrEmpty(WWWLoader.GetError()))
        {
            Debug.LogError(WWWLoader.GetError());
            // On a server-list error, a dialog is shown and mIpConfigLoaded stays false, so
            // OnInit's gate never opens.
            SystemMessageBox.ShowCancel("IpConfig Error", WWWLoader.GetError(), "Cancel");
            return;
        }

        try
        {
            xyjClient.LoadSrvListUrlConfig(WWWLoader.GetText());
        }
        catch (Exception exp)
        {
            Debug.LogError(exp.ToString());
            SystemMessageBox.ShowCancel("IpConfig Error", exp.ToString(), "Cancel");
            return;
        }
        mIpConfigLoaded = true;
        OnInit();
    }

    /// <summary>
    /// LoadSrvListUrl
    /// </summary>
    bool LoadSrvListUrl()
    {
        // Set while loading begins; OnInit clears it once all loads have finished.
        StreamingLoader.mLoadSrvListUrl = true;
        WWWLoaderManager.instance.LoadResources(mSrvlistUrl, OnSrvListUrlComplete, AssetType.AssetType_Text, AssetPRI.DownloadPRI_Common);
        return true;
    }

    /// <summary>
    /// OnADIDComplete
    /// </summary>
    void OnADIDComplete(Loader DepWWWLoader)
    {
        Loader WWWLoader = DepWWWLoader;
        // A failure here only logs: the channel settings keep ADIDConfg's defaults (as they do
        // when the file fails to parse) and the start goes on.
        if (WWWLoader == null || !string.IsNullOrEmpty(WWWLoader.GetError()))
        {
            Debug.LogWarning("File not OnADIDComplete on path======" + (WWWLoader == null ? string.Empty : WWWLoader.url + " " + WWWLoader.GetError()));
            // A missing file still sets the flag, so startup continues with whatever channel
            // settings are already in place.
            mADIDConfigLoaded = true;
            OnInit();
            return;
        }

        try
        {
            xyjClient.LoadADID(WWWLoader.GetText());
            mADIDConfigLoaded = true;
            OnInit();
        }
        catch (Exception e)
        {
            // If LoadADID throws, the flag stays false and this path never reaches OnInit.
            Debug.LogWarning(e.ToString());
            return;
        }
    }

    /// <summary>
    /// OnClientCodeControlComplete
    /// </summary>
    void OnClientCodeControlComplete(Loader DepWWWLoader)
    {
        Loader WWWLoader = DepWWWLoader;
        if (WWWLoader == null || !string.IsNullOrEmpty(WWWLoader.GetError()))
        {
            Debug.LogWarning("File not OnClientCodeControlComplete on path======" + (WWWLoader == null ? string.Empty : WWWLoader.url + " " + WWWLoader.GetError()));
            // A load error returns without setting mClinetCodeControlLoaded.
            return;
        }

        try
        {
            xyjClient.LoadClientCodeDiffControl(WWWLoader.GetText());
            mClinetCodeControlLoaded = true;
            OnInit();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.ToString());
            return;
        }
    }

    /// <summary>
    /// LoadADID
    /// </summary>
    bool LoadADID()
    {
        WWWLoaderManager.instance.LoadResources(mADID, OnADIDComplete, AssetType.AssetType_Text, AssetPRI.DownloadPRI_Common);
        return true;
    }

    IEnumerator LoadClientCodeControl()
    {
        // The base path and the file name are joined with no separator, so the base path must
        // already end with one.
        string path = string.Format("{0}{1}", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_StreamingAssets), mClientCodeControl);
        WWW www = new WWW(path);
        // Suspends the coroutine until the request has completed.
        yield return www;


        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            string strTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string strOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
            // Shows the path together with the error in a localized dialog. The flag stays false,
            // so startup stops here.
            SystemMessageBox.ShowCancel(strTitle, path + www.error, strOK);
            yield break;
        }
        try
        {
            xyjClient.LoadClientCodeDiffControl(www.text);
            mClinetCodeControlLoaded = true;
            OnInit();
        }
        catch
        {
            // Only a warning is logged. If LoadClientCodeDiffControl is what threw, the flag stays
            // false.
            Debug.LogWarning("Load ClientCodeControl failed!!");
        }
    }

    bool LoadClientCodeControl2()
    {

        return true;
    }

    /// <summary>
    /// OnLoadResComplete
    /// </summary>
    void OnLoadResComplete(Loader DepWWWLoader)
    {
        Loader WWWLoader = DepWWWLoader;
        if (WWWLoader == null || !string.IsNullOrEmpty(WWWLoader.GetError()))
        {
            string error = WWWLoader == null ? string.Empty : WWWLoader.GetError();
            Debug.LogWarning(error);
            // Shows the error in a dialog. mResConfigLoaded stays false, which blocks OnInit.
            SystemMessageBox.ShowCancel("Load version error", error, "Cancel");
            return;
        }

        try
        {
            xyjClient.LoadResVersionConfig(WWWLoader.GetText());
            mResConfigLoaded = true;
            OnInit();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.ToString());
            SystemMessageBox.ShowCancel("Load version error", e.ToString(), "Cancel");
            return;
        }
    }

    bool LoadResVersion()
    {
        WWWLoaderManager.instance.LoadResources(mResVersionConfig, OnLoadResComplete, AssetType.AssetType_Text, AssetPRI.DownloadPRI_Common);
        return true;
    }

    IEnumerator LoadLoginConfig()
    {
        string path = string.Format("{0}{1}", StreamingLoader.GetBasePath(StreamingLoader.PathType.Type_StreamingAssets), mLoginConfig);
        WWW www = new WWW(path);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            string strTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string strOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
            SystemMessageBox.ShowCancel(strTitle, path + www.error, strOK);
            yield break;
        }
        try
        {
            xyjClient.LoadLoginConfig(www.text);
            mLoginConfigLoaded = true;
            OnInit();
        }
        catch (Exception e)
        {
            Debug.LogWarning("Load version failed!!");
            string strTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string strOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
            SystemMessageBox.ShowCancel(strTitle, path + e.ToString(), strOK);
        }
    }

    void Start()
    {
        // This call passes the gate only if all five loads finished before Start; otherwise a
        // later completion handler triggers initialisation.
        OnInit();
    }

    /// <summary>
    /// OnInit
    /// </summary>
    void OnInit()
    {
        // Gate: returns unless every load has succeeded, so initialisation runs only after the
        // last successful load.
        if (!mIpConfigLoaded || !mResConfigLoaded || !mADIDConfigLoaded || !mLoginConfigLoaded || !mClinetCodeControlLoaded)
            return;

        StreamingLoader.mLoadSrvListUrl = false;

        if (mXyjClient != null)
            mXyjClient.OnInit();

        //初始化平台管理器
        PlatformManger.instance.Init();

        AdvertManger.instance.ClientActived();

        PluginUtilManager.instance.Init();

        // Final step of startup: switches the game into the update state.
        GameStateManager.GetInstance().SetActiveState(GameStateType.EGameUpdate);
    }

    void OnApplicationFocus(bool isFocus)
    {
        DebugLog.Log("OnApplicationFocus === " + isFocus);
        // Only gaining focus does anything; losing focus is just logged.
        if (isFocus)
        {
            this.OnGameActive();
        }
    }

    void OnApplicationPause(bool isPause)
    {
        DebugLog.Log("OnApplicationPause === " + isPause);
        if (isPause)
        {
            this.OnGamePause();
        }
    }

    void OnGameActive()
    {
        HardWareQuality.SetResolution(false);
    }
    void OnGamePause()
    {
        UserEntity uEntity = EntityManager.GetInstance().GetUserEntity();
        if (uEntity != null)
        {
            uEntity.StopMove();
        }
        // On pause, the character's movement is stopped and the configured PauseTimeOut is passed
        // to the network manager as additional ping.
        GameClient.GetInstance().GetNetManager().SetAdditionalPing(xyjClient.Setting.PauseTimeOut);
    }

    void   Update()
    {
        ClientTime clientTime = ClientTime.GetInstance();
        clientTime.OnUpdateTime();

        float deltaTime = clientTime.DeltaTime;
        // Frames where ClientTime reports zero delta are not forwarded to the client.
        if (deltaTime != 0 && mXyjClient != null)
        {
            mXyjClient.OnUpdate(deltaTime);
        }

        // Escape is handled only after mUpdateEnd is set. It first tries to close the top window;
        // if no window closes, it either asks for confirmation or exits through the SDK.
        if (xyjClient.mUpdateEnd && Input.GetKeyDown(KeyCode.Escape))
        {
            //windows关闭中最上层Windows
            bool bActionClose = GameUIManager.instance.CloseEscActionWindow();
            if (!bActionClose)
            {
                if (xyjClient.mADIDConfg.ShowExitMsg && !PlatformManger.instance.SDKHasExit)
                {
                    string title = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
                    string msg = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT_MESSAGE");
                    string btnCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_CONTINUE");
                    string btnOK = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_EXIT");
                    // Both buttons are localized: the confirm button reads exit and the cancel
                    // button reads continue.
                    SystemMessageBox.ShowCancelAndOther(title, msg, btnOK, btnCancel);
                }
                else
                {
                    OnQuitGame(string.Empty);
                }
            }
        }
    }

    void LateUpdate()
    {
        ClientTime clientTime = ClientTime.GetInstance();

        float deltaTime = clientTime.DeltaTime;
        // Uses the delta already computed by Update this frame; it is not updated again here.
        if (deltaTime != 0 && mXyjClient != null)
        {
            mXyjClient.OnLateUpdate(deltaTime);
        }
    }

    void OnApplicationQuit()
    {
        if (mXyjClient != null)
        {
            // Teardown order: client exit, then database, analytics, loader and batch managers,
            // and finally this object is deactivated.
            mXyjClient.ExitGame();
        }
        ZenraLix.DBRoot.GetInstance().Free();

        Analytics.Dispose();

        WWWLoaderManager.instance.Distructor();
        BatchManager.instance.Distructor();

        this.gameObject.SetActive(false);
    }

    void OnQuitGame(string param)
    {
        ClientCommon.Log("OnQuitGame");
        // Leaves exiting to the platform SDK; OnQuitGameNow is the handler that calls
        // Application.Quit directly.
        PlatformManger.instance.SDKExit();
    }

    void OnQuitGameNow(string param)
    {
        Application.Quit();
    }

    IEnumerator QuitGame()
    {
        // Each yield return 0 waits one frame, so the teardown steps run on separate frames before
        // Application.Quit.
        yield return 0;
        Analytics.Dispose();
        yield return 0;
        mXyjClient.ExitGame();
        ZenraLix.DBRoot.GetInstance().Free();
        yield return 0;
        Application.Quit();
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
    }

    public void OnCancleGameStart()
    {
        OnQuitGame(null);
    }

    void OnGetSysInfo(string infoStr)
    {
        if (infoStr == null)
            return;
        // Splits on colons and expects exactly two parts. Example: "BC:Debug" calls
        // SetBuildConfiguration("Debug"), while "BI:a:b" produces three parts and is ignored.
        // Unknown keys are ignored too.
        string[] infos = infoStr.Split(new char[] { ':' });
        if (infos == null || infos.Length != 2)
            return;
        if (infos[0] == "BC")//BuildConfiguration
        {
            PlatformSysInfo.SetBuildConfiguration(infos[1]);
        }
        else if (infos[0] == "BI")//BundleIdentifier
        {
            PlatformSysInfo.SetBundleIdentifier(infos[1]);
        }
        else if (infos[0] == "BV")//BundleVersion
        {
            PlatformSysInfo.SetBundleVersion(infos[1]);
        }
    }

 
}
