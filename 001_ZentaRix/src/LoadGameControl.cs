/*
 * Runs the startup load from a component on the GameObject named Main. StartLoadGame loads the
 * all-config bundle unless it is already loaded, and then LoadInitResources starts the shader
 * bundle and a batch of five config files whose callbacks parse each file; game config is parsed
 * across several frames in a coroutine. Update polls progress every frame, and that getter,
 * through GetConfigParseProgress, calls LoadUI once the batch is done and the game, sheet and
 * language parses have all succeeded. LoadUI leads to the login scene and then to OnComplete,
 * which sets the ready flags and raises OnLoadComplete. Each change in progress is broadcast as a
 * GEUpdateProgressChange event.
 */
using System.Text;
using UnityEngine;

using System;





public class LoadGameControl : MonoBehaviour
{
    //外部接口
    public delegate void VOIDDeglate();
    /// <summary>
    /// InitFlag sets this and OnComplete clears it. StartLoadGame ignores calls while it is true,
    /// and Update reports progress only while it is true.
    /// </summary>
    private bool mGameLoading = false;
    private bool mLoadGameComplete = false;
    private bool mAllConfigLoaded = false;
    private bool mUILoaded = false;
    private bool mSceneLoaded = false;
    /// <summary>
    /// mConfigLoaded means the whole config batch has arrived. mConfigParsed is set once the game,
    /// sheet and language parses have all succeeded, and setting it is what starts LoadUI.
    /// </summary>
    private bool mConfigLoaded = false;
    private bool mConfigParsed = false;
    private bool mGameConfigParsed = false;
    private bool mSheetConfigParsed = false;
    private bool mLangConfigParsed = false;

    /// <summary>
    /// LoadInitResources builds these package URLs, and the completion callbacks reuse them to
    /// fetch the loaded file holders.
    /// </summary>
    private string mUrlSlot;
    private string mUrlLang;
    private string mUrlConfig;
    private string mUrlBattleCfg;
    private string mSheetUrl;

    public VOIDDeglate OnLoadComplete;

    /// <summary>
    /// 加载获得的所有配表资源
    /// </summary>
    protected Loader mAllConfigAsset = null;
    /// <summary>
    /// 加载UI资源
    /// </summary>
    protected WWWLoaderBatch mUIAssetBatch = null;

    /// <summary>
    /// Holds the config batch of five files; its counts feed GetConfigLoadProgress.
    /// </summary>
    protected WWWLoaderBatch mConfigBatch = null;
    /// <summary>
    /// Stores the last progress value sent, so Update raises an event only when the value changes.
    /// </summary>
    private float mfLastProcess = 0.0f;


    private System.Text.StringBuilderEx mStrBuilder = new System.Text.StringBuilderEx();
    /// <summary>
    /// Returns the one shared builder, emptied on every get, so a caller must finish with it before
    /// anything else reads this property.
    /// </summary>
    public System.Text.StringBuilderEx emptyStrBuilder
    {
        get
        {
            mStrBuilder.Remove(0, mStrBuilder.Length);
            mStrBuilder.Length = 0;
            return mStrBuilder;
        }
    }

    private static LoadGameControl mInstance = null;
    /// <summary>
    /// Adds this component to the GameObject named Main on first use and returns null while no such
    /// object exists. OnDestroy clears the cached instance, so a later call adds a fresh component.
    /// </summary>
    public static LoadGameControl GetInstance()
    {
        if (null == mInstance)
        {
            GameObject mainGame = GameObject.Find("Main");
            if (null != mainGame)
            {
                mInstance = mainGame.AddComponent<LoadGameControl>();
            }
            else
            {
                return null;
            }
        }
        return mInstance;
    }

    public float progress 
    {
        get
        { 
            // Reading this getter has a side effect, because GetConfigParseProgress may start
            // LoadUI.
            float AllConfig = GetAllConfigProgress();
            float ConfigLoad = GetConfigLoadProgress();
            float ConfigParse = GetConfigParseProgress();
            float UILoad = GetUIProgress();
            float LoginScene = GetLoginSceneProgress();
            float LoadRoleAsset = T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetLoadRoleResProgress();
            // The weights add up to 1.0. For example, with all-config done (1 × 0.1), the config
            // batch half loaded (0.5 × 0.2) and nothing else finished, the result is 0.2.
            return AllConfig * 0.1f + ConfigLoad * 0.2f + ConfigParse * 0.2f + UILoad * 0.2f + LoginScene * 0.2f + LoadRoleAsset * 0.1f;
        }
    }

    void OnDestroy()
    {
        mInstance = null;
        OnLoadComplete = null;
        mAllConfigAsset = null;
        mUIAssetBatch = null;
        if (null != mConfigBatch)
        {
            // Setting the count to zero releases the batch reference taken in LoadInitResources.
            mConfigBatch.BatchRefCount = 0;
            mConfigBatch = null;
        }
    }

    void Update()
    {
        if (!mGameLoading)
            return;
        if (mLoadGameComplete)
            return;

        float progress = this.progress;
        // Uses an exact float comparison, so an event goes out only when the combined value has
        // moved since the last frame.
        if (mfLastProcess == progress)
            return;

        mfLastProcess = progress;
        ClientEvent clientEvent = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateProgressChange);
        if (null != clientEvent)
        {
            clientEvent.SetID(Common.GameEventID.GEUpdateProgressChange);
            clientEvent.AddParameter(progress);
        }
    }

    protected void OnComplete()
    {   
        // Tells the game state manager's SLGame that config is ready both for character select and
        // for entering the main game.
        T3GameClient.Singleton<GameStateManager>.GetInstance().SLGame.ConfigReadyCharSelect = true;
        T3GameClient.Singleton<GameStateManager>.GetInstance().SLGame.ConfigReadyEnterMainGame = true;
        mLoadGameComplete = true;
        mGameLoading = false; 
        if (null != OnLoadComplete)
        {
            OnLoadComplete();
        }

        WWWLoaderManager.instance.SetDLThreadNum(1);
        if (null != mAllConfigAsset)
        {
            // Releases the reference on the all-config bundle loader now that loading is finished.
            mAllConfigAsset.WWWLoaderRefCount = 0;
        }
        mAllConfigLoaded = true;
    }



    /// <summary>
    /// Sets mGameLoading, which StartLoadGame uses to reject a second start, and clears the stage
    /// flags and the URLs.
    /// </summary>
    public void InitFlag()
    {
        mGameLoading = true;
        mLoadGameComplete = false;
        mAllConfigLoaded = false;
        mUILoaded = false;
        mSceneLoaded = false;
        mConfigLoaded = false;
        mConfigParsed = false;
        mUrlSlot = string.Empty;
        mUrlLang = string.Empty;
        mUrlConfig = string.Empty;
        mUrlBattleCfg = string.Empty;
    }

    public void StartLoadGame()
    {
        if(mGameLoading )
        {
            return;
        }

        GameUIManager.instance.ShowWindow("load_scene_panel");
        ClientEvent clientEvent = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateTopTextChange);
        if (null != clientEvent)
        {
            clientEvent.SetID(Common.GameEventID.GEUpdateTopTextChange);
            clientEvent.AddParameter(GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_GAMESTART"));
        }
        T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEHideLoadSceneLRArrow);




        // Must run before the loads below, because their callbacks set the flags that this call
        // clears.
        this.InitFlag();

        // Startup uses ten download threads, and OnComplete sets the count back to one.
        WWWLoaderManager.instance.SetDLThreadNum(10);
        StreamingLoader.useLocalPath = true;
        // When the all-config bundle is already loaded, no loader is created and the init
        // resources start right away.
        if (ResourceConfigManager.instance.mConfigLoaded)
        {
            T3GameClient.CharacterVersionManager.GetInstance().Load();
            mAllConfigLoaded = true;
            LoadInitResources();
        }
        else
        {
            LoadAllConfigBegin();
        }
    }

    protected void LoadAllConfigBegin()
    {
        mAllConfigAsset = WWWLoaderManager.instance.LoadResources(PkgSetting.PkgAllSceneAsset, LoadAllConfigEnd, AssetType.AssetType_AssetBundle, AssetPRI.DownloadPRI_Common);
    }

    /// <summary>
    /// Receives the all-config bundle when it finishes loading. If parsing fails, it logs the URL
    /// when one is present, shows an error box and stops, so LoadInitResources never runs.
    /// </summary>
    protected void LoadAllConfigEnd(Loader wwwLoader)
    {
        bool bRet = ResourceConfigManager.instance.LoadAllConfig(wwwLoader);
        if (!bRet)
        {
            if (null != wwwLoader)
            {
                Debug.LogError("LoadAllConfig Failed: " + wwwLoader.url);
            }

            string szTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string szContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_LOADCONFIGFAILED");
            string szCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
            SystemMessageBox.ShowCancel(szTitle, szContent, szCancel);
            return;
        }
        T3GameClient.CharacterVersionManager.GetInstance().Load();
        mAllConfigLoaded = true;
        LoadInitResources();
        PlatformManger.instance.EventNodeCollectionFunc(4, 0, "InitConfigSuccess");
    }

    /// <summary>
    /// Builds the five package URLs, creates a config batch and queues the files in it; each file's
    /// callback parses that file when it arrives, and ConfigComplete is registered for the batch as
    /// a whole. The shader bundle loads on its own outside the batch, so it does not count toward
    /// config progress.
    /// </summary>
    protected void LoadInitResources()
    {
        mUrlLang = ScriptsLoader.getGameURL(PkgSetting.PkgLangDataName, PkgSetting.PkgLangDataName);
        mUrlConfig = ScriptsLoader.getGameURL(PkgSetting.PkgConfigDataName, PkgSetting.PkgConfigDataName);
        mSheetUrl = ScriptsLoader.getGameURL(PkgSetting.NameSheetData, PkgSetting.NameSheetData);
        mUrlSlot = ScriptsLoader.getGameURL(PkgSetting.NameSheetData, PkgSetting.NameSheetSlot);
        mUrlBattleCfg = ScriptsLoader.getGameURL("battlecfg", "battlecfg");

        mConfigBatch = BatchManager.instance.CreateBatchLoader();
        // This component holds one reference on the batch, and OnDestroy sets the count back to
        // zero.
        mConfigBatch.BatchRefCount++;

        WWWLoaderManager.instance.LoadResources("scene/allshader.ab", AllShaderLoadComplete, AssetType.AssetType_AssetBundle, AssetPRI.DownloadPRI_Common);

        mConfigBatch.AddDependentsLoader(mUrlConfig, GameConfigComplete, AssetPRI.DownloadPRI_Common);
        mConfigBatch.AddDependentsLoader(mUrlBattleCfg, BattleConfigComplete, AssetPRI.DownloadPRI_Common);
        mConfigBatch.AddDependentsLoader(mUrlLang, LangSheetComplete, AssetPRI.DownloadPRI_Common);
        mConfigBatch.AddDependentsLoader(mSheetUrl, SheetComplete, AssetPRI.DownloadPRI_Common);
        mConfigBatch.AddDependentsLoader(mUrlSlot, SheetSlotComplete, AssetPRI.DownloadPRI_Common);


        // Runs when the whole batch finishes and only marks mConfigLoaded; the per-file callbacks
        // above do the parsing.
        mConfigBatch.CmpInsertElementToBatch(ConfigComplete);


        PlatformManger.instance.SDKShowPopUpWindow(xyjClient.mADIDConfg.ShowPop + "_login");

        T3GameClient.Singleton<AnnouncementManager>.GetInstance().StartRequestGet();
    }

    /// <summary>
    /// If the login panel already exists, the UI stage counts as done at once; otherwise the panel
    /// is loaded and LoadUIComplete continues from there.
    /// </summary>
    protected void LoadUI()
    {
        bool isLogin = null != GameUIManager.instance.GetWindow("login_panel");
        if (isLogin)
        {
            mUILoaded = true;
            LoadLoginScene();
        }
        else
        {
            mUIAssetBatch = GameUIManager.instance.ShowWindow("login_panel", false, LoadUIComplete);
        }
    }

    /// <summary>
    /// The batch argument is not read; only the fact that the callback arrived matters.
    /// </summary>
    protected void LoadUIComplete(WWWLoaderBatch NullPointer)
    {
        mUILoaded = true;
        LoadLoginScene();
    }

    protected void LoadLoginScene()
    {
        // Rich label depth changes stay off while the login scene loads, and OnLoginSceneEnd turns
        // them back on.
        ExUIRichLabel.mChangeDepth = false;
        // If there is no login scene setting, or the scene is disabled, the scene stage completes
        // immediately.
        if (null == xyjClient.mLoginSceneSetting || null == xyjClient.mLoginSceneSetting.LoginScene || !(xyjClient.mLoginSceneSetting.LoginScene.SceneEnable))
        {
            OnLoginSceneEnd();
        }
        else
        {
            T3GameClient.Singleton<CreatePlayerManager>.GetInstance().LoadLoginScene(OnLoginSceneEnd, false);
        }
    }

    /// <summary>
    /// Both scene paths end here. It marks the scene stage done, pre-downloads windows and finishes
    /// loading, then applies bloom according to hardware quality, starts the login music and shows
    /// the bulletins panel.
    /// </summary>
    protected void OnLoginSceneEnd()
    {
        mSceneLoaded = true;
        ExUIRichLabel.mChangeDepth = true;
        GameUIManager.instance.PreDownloadWindow1();
        OnComplete();

        Camera mainCamera = Camera.main;
        if (null != mainCamera)
        {
            BloomAndLensFlares bloom = mainCamera.gameObject.GetComponent<BloomAndLensFlares>();
            if (null != bloom)
            {
                // Whether bloom is on follows the current quality setting's mPlayFloodlight flag.
                if (true == HardWareQuality.GetCurSysQualityInfo().mPlayFloodlight)
                {
                    bloom.OpenEffect();
                }
                else
                {
                    bloom.CloseEffect();
                }
            }
        }

        if (null != xyjClient.Setting)
        {
            T3GameClient.Singleton<AudioManager>.Instance.PlayMusic((ushort)xyjClient.Setting.LoginSceneMusicId, AssetPRI.DownloadPRI_Superlative);
        }
        
        GameUIManager.instance.ShowWindow("service_bulletins_panel");

    }

    /// <summary>
    /// Sets mConfigLoaded only when the batch has a non-empty queue and reports itself complete.
    /// GetConfigParseProgress waits for this flag before it starts LoadUI.
    /// </summary>
    protected void ConfigComplete(WWWLoaderBatch batch)
    {
        if (null == batch.AssetLoaderQueue || batch.AssetLoaderQueue.Count < 1 || !batch.IsBatchLoadCompleted)
            return;
        mConfigLoaded = true;
    }

    /// <summary>
    /// Parses language data for the current language string. On failure mLangConfigParsed stays
    /// false, which keeps LoadUI from starting, and an error box is shown.
    /// </summary>
    protected void LangSheetComplete(Loader assetDep)
    {
        string langStr = GalsaTix.StringManagerParser.CurrentLangStr;
        mLangConfigParsed = T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().LoadAllLangConfig(mUrlLang, langStr);
        if (!mLangConfigParsed)
        {
            string szTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string szContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_LOADLANGFAILED");
            string szCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
            SystemMessageBox.ShowCancel(szTitle, szContent, szCancel);
            return;
        }
    }

    protected void LoadStringCache(Loader assetDep)
    {
    }

    /// <summary>
    /// Parsing runs in a coroutine so the config list is spread over several frames;
    /// mGameConfigParsed is set only when the coroutine ends.
    /// </summary>
    void GameConfigComplete(Loader assetDep)
    {
        StartCoroutine(DoLoadConfigFile());
    }

    /// <summary>
    /// Reports one failed config by name through an enLoadCfgErr event; loading carries on
    /// afterwards.
    /// </summary>
    void OnLoadError(string errorInfo)
    {
        ClientEvent evt = T3GameClient.ClientEventManager.GetInstance().AddEvent(Common.GameEventID.enLoadCfgErr);
        if (null != evt)
            evt.AddParameter(errorInfo);
    }

    System.Collections.IEnumerator DoLoadConfigFile()
    {
        bool bLoad = false;
        FileHolder hoder = ScriptsLoader.GetPkgFileHolder(mUrlConfig, PkgSetting.PkgConfigDataName);
        ScriptsLoader.LoadDbAndNetInfo(hoder);

        // In a Unity coroutine, yield return 1 waits one frame; here it follows the db and net
        // info load.
        yield return 1;
        // Walks indices 0 to 105 of both config lists, which must therefore hold at least 106
        // entries. It yields at every tenth index, giving 11 extra frames at 0, 10, … 100. Null
        // loaders are skipped, and a failed load is reported without stopping the loop.
        for (int index = 0; index < 106; ++index)
        {
            if (index % 10 == 0)
            {
                yield return 1;
            }
            if (T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().mLoadConfigList[index] == null)
                continue;
            
            bLoad = ScriptsLoader.LoadConfig(hoder, T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().mConfigNameList[index], T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().mLoadConfigList[index]);
            if (!bLoad)
            {
                OnLoadError(T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().mConfigNameList[index]);
            }
        }
        bLoad = T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().Load();
        if (!bLoad)
            OnLoadError("message_code");

        bLoad = ScriptsLoader.LoadUseBagItemInfo(hoder);
        if (!bLoad)
            OnLoadError("bag_use");

        // A missing quality config raises no error event; quality info is loaded with
        // LoadQalityInfo(null) instead.
        bLoad = ScriptsLoader.LoadQualityConf(hoder);
       
        if (!bLoad)
        {
            HardWareQuality.LoadQalityInfo(null);
        }

        bLoad = ScriptsLoader.LoadCpuConf(hoder);
        if (!bLoad && !bLoad)
            OnLoadError("cpu_infor");
        
           bLoad = ScriptsLoader.LoadAnimatRobotConfig(hoder);
        if (!bLoad)
            OnLoadError("animat_robot");

        yield return 1;
        // The device check runs only after every config file above, including the quality and cpu
        // settings, has been attempted.
        xyjClient.RunDeviceCheck();
        mGameConfigParsed = true;
    }

    /// <summary>
    /// The sheet file holds two blocks: bin0 goes to the sheet byte loaders and bin1 to the sheet
    /// index.
    /// </summary>
    void SheetComplete(Loader assetDep)
    {   
        Debug.Log("SheetComplete start");
        FileHolder bytes = ScriptsLoader.GetPkgFileHolder(mSheetUrl, PkgSetting.NameSheetData);
        if (null == bytes)
        {
            string szTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string szContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_SHEET_FAILED");
            string szCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
            SystemMessageBox.ShowCancel(szTitle, szContent, szCancel);
            return;
        }

        bool loadData = false;
        UnZipFileManager.UnZipInfo info = T3GameClient.Singleton<UnZipFileManager>.GetInstance().GetUnZipInfo("sheet_block");
        // Without unzip info, or when sheet files are disabled by the service, the sheet bytes
        // load from memory. Otherwise bin0 is written to unFilePath when info.need is set or the
        // file is missing, then loaded from that file, and loaded from memory if the file load
        // fails.
        if (T3GameClient.ServiceManager.GetInstance().IsDisableSheetFile() || null == info)
        {
            loadData = T3GameClient.Singleton<SheetByteContainer>.GetInstance().LoadSheetBytes(bytes.bin0);
        }
        else 
        {
            if (info.need || !System.IO.File.Exists(info.unFilePath))
            {
                T3GameClient.Singleton<UnZipFileManager>.GetInstance().WriteFile(info.unFilePath, bytes.bin0);
            }
            loadData = FileDBManager.GetInstance().Load(info.unFilePath); 
            if (!loadData)
            {
                loadData = T3GameClient.Singleton<SheetByteContainer>.GetInstance().LoadSheetBytes(bytes.bin0);
            }
        }

        bool loadIndex = T3GameClient.Singleton<SheetIndexManager>.GetInstance().LoadSheetIndex(bytes.bin1);
        // Both the data and the index must load. A false result here blocks LoadUI and shows the
        // sheet error box.
        mSheetConfigParsed = loadData && loadIndex;
        if (!mSheetConfigParsed)
        {
            string szTitle = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
            string szContent = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_SHEET_FAILED");
            string szCancel = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
            SystemMessageBox.ShowCancel(szTitle, szContent, szCancel);
            return;
        }
        Debug.Log("SheetComplete end");
    }

    /// <summary>
    /// Uses the same file-or-memory choice as SheetComplete, but bin0 initializes the config
    /// manager and bin1 is the data loaded into it. If the manager is null, the method returns
    /// without any prompt.
    /// </summary>
    void BattleConfigComplete(Loader assetDep)
    {
        FileHolder bytes = ScriptsLoader.GetPkgFileHolder(mUrlBattleCfg, "battlecfg");
        if (null == bytes)
        {
            PromptBattleConfigLoadFailed();
            return;
        }
        BattleModule.FileReadManager cfgManager = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().InitCfg(bytes.bin0);
        if (null == cfgManager)
            return;

        UnZipFileManager.UnZipInfo info = T3GameClient.Singleton<UnZipFileManager>.GetInstance().GetUnZipInfo("battlecfg_block");
        if (T3GameClient.ServiceManager.GetInstance().IsDisableSheetFile() || null == info)
        {
            cfgManager.Load(bytes.bin1);
        }
        else
        {
            if (info.need || !System.IO.File.Exists(info.unFilePath))
            {
                T3GameClient.Singleton<UnZipFileManager>.GetInstance().WriteFile(info.unFilePath, bytes.bin1);
            }
            bool loadBinSucc = cfgManager.Load(info.unFilePath);
            if (!loadBinSucc)
            {
                cfgManager.Load(bytes.bin1);
            }
        }
    }

    void PromptBattleConfigLoadFailed()
    {
        Debug.LogError("Battle Cfg Load Failed !!");
    }

    /// <summary>
    /// Takes a reference so that the loader handed to ShaderManager stays held after this callback
    /// returns.
    /// </summary>
    void AllShaderLoadComplete(Loader assetDep)
    {
        assetDep.WWWLoaderRefCount++;
        T3GameClient.Singleton<ShaderManager>.GetInstance().ShaderAssetex = assetDep;
    }

    /// <summary>
    /// Both readers take the same file holder, fetched through mUrlSlot.
    /// </summary>
    void SheetSlotComplete(Loader assetDep)
    {
        FileHolder bytes = ScriptsLoader.GetPkgFileHolder(mUrlSlot, PkgSetting.NameSheetSlot);
        ScriptsLoader.LoadVisualSlot(bytes);
        ScriptsLoader.LoadSkillId2AttackId(bytes);
    }

    /// <summary>
    /// 获得静态配表加载进度
    /// </summary>
    public float GetAllConfigProgress()
    {
        // Returns 1 once this stage is loaded, which also covers the case where StartLoadGame
        // found config already loaded and never created the loader.
        if (mAllConfigLoaded)
        {
            return 1.0f;
        }
        if (null == mAllConfigAsset)
            return 0.0f;
        return mAllConfigAsset.Getprogress();
    }

    /// <summary>
    /// 获得配置加载进度
    /// </summary>
    public float GetConfigLoadProgress()
    {
        if (mConfigLoaded)
            return 1.0f;
        
        if (null == mConfigBatch)
            return 0.0f;

        // Returns the fraction of batch files done, so 2 of 5 gives 0.4. An empty queue returns 0
        // rather than dividing by zero.
        int totalCount = mConfigBatch.totalAssetNumInQueue;
        int doneCount = mConfigBatch.BatchCmpLoaderNum;
        if (totalCount == 0)
        {
            return 0.0f;
        }
        return (float)doneCount / (float)totalCount;
    }

    /// <summary>
    /// 获得配置解析进度
    /// </summary>
    public float GetConfigParseProgress()
    {
        if (mConfigParsed)
            return 1.0f;
        // Partial weights are 0.4 for game config and 0.3 each for sheet and language, so game and
        // sheet done gives 0.7.
        float progress = 0.0f;
        if (mGameConfigParsed)
            progress += 0.4f;
        if (mSheetConfigParsed)
            progress += 0.3f;
        if (mLangConfigParsed)
            progress += 0.3f;

        if (!mConfigLoaded)
            return progress;

        // Once the batch is loaded and all three parses succeeded, this call sets mConfigParsed
        // and starts LoadUI, so the UI stage begins from inside the progress poll.
        if (mGameConfigParsed && mSheetConfigParsed && mLangConfigParsed)
        {
            mConfigParsed = true;
            LoadUI();
        }

        return 0.0f;
    }

    /// <summary>
    /// 获得加载进度
    /// </summary>
    public float GetUIProgress()
    {
        //初始值          
        if (mUILoaded)
        {
            return 1.0f;
        }

        //是否已经实例化
        if (null == mUIAssetBatch)
        {
            return 0.0f;
        }

        return  mUIAssetBatch.GetProgress(); 
    }

    public float GetLoginSceneProgress()
    {
        if (mSceneLoaded)
            return 1.0f;
        // Until the scene stage is marked done, progress comes from CreatePlayerManager's scene
        // load.
        return T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetSceneLoadProgress();
    }
}
