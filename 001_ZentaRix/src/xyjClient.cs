/*
 * Root object of the client. It keeps loaded configuration in static fields, binds XML loaders to
 * the config loader manager, and runs the state manager and gameplay managers once per client
 * index each frame. Each loader parses an XML string into its settings type. Most of them replace
 * the static field only when parsing gives a non-null result, so earlier values survive a failed
 * parse. The constructor publishes the instance for GetInstance. Device-limit results and version
 * names are worked out on first use and cached in static fields.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using Assets.Scripts.Logic.Utility;
using T3GameClient;
using Common;



/// <summary>
/// 客户端的管理类
/// 客户端管理的入口
/// 管理各个子系统的逻辑
/// </summary>
public class xyjClient
{
    /// <summary>
    /// OnInit passes this object to DontDestroyOnLoad, so it should be assigned before OnInit runs.
    /// </summary>
    public UnityEngine.GameObject                       gameObject;
    public static bool                                  mGameEnable             = false;
    public static  LoginConfig                          LoginCfg                = new LoginConfig();
    public static  GameSetting                          Setting                 = new GameSetting();
    public static  DefaultResource                      mDefResource            = new DefaultResource();
    public static  StaticConfigSetting                  mStaticConfigSetting    = new StaticConfigSetting();
    public static  ResVersion                           mResVersion             = new ResVersion();
    public static  SrvGroupSetting                      mSrvGroupSetting        = new SrvGroupSetting();
    public static  LoginSceneSetting                    mLoginSceneSetting      = new LoginSceneSetting();
    public static  ADIDConfg                            mADIDConfg              = new ADIDConfg();
    public static  DiffControlList                      mDiffControl            = new DiffControlList();
    public static  PlatFormCfg                          mPlatFormCfg            = new PlatFormCfg();
    public static  AvatarSetting                        mAvatarSetting          = new AvatarSetting();
    public static  int                                  MaxDownloadCount        = 3;
    /// <summary>
    /// PlayerPrefs key that GetADID seeds once and then reads.
    /// </summary>
    public static  string                               mAdidKey                = "AD_ID";
    public static  CommonLogicConfig                    CommonLogicCfg          = new CommonLogicConfig();
    public static  GMCommands                           Commands                = new GMCommands();

    /// <summary>
    //  device limit variable   mDeviceCheck
    // 1 is ok
    // 0 has not checked yet
    // -1 dislimitTable hit
    // -2 below  the limit
    // -3  unknown problem
    /// </summary>
    private static int                                  mDeviceCheck            = 0;

    public static string                                mLkGameID               = "255";
    public static bool                                  mUpdateEnd              = false;   //服务器资源是否更新完

    /// <summary>
    /// Every constructor call overwrites this, so GetInstance returns the most recently created
    /// instance, or null before any exists.
    /// </summary>
    private static xyjClient                             smGameManager            = null;

    /// <summary>
    /// Empty until first requested; the version-name getters fill and cache these.
    /// </summary>
    protected static string mClientVersionName = string.Empty;
    protected static string mResVersionName = string.Empty;

    public static xyjClient GetInstance()
    {
        return smGameManager;
    }
    public xyjClient()
    {
        smGameManager = this;
    }
    /// <summary>
    /// On the first call on a device, the ID from mADIDConfg is written to PlayerPrefs and saved.
    /// Later calls return the stored value even if the config changes.
    /// </summary>
    public string GetADID()
    {
        if (!PlayerPrefs.HasKey(mAdidKey))
        {
            PlayerPrefs.SetString(mAdidKey, mADIDConfg.ADID);
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString(mAdidKey);
    }

    /// <summary>
    /// Binds six config prefixes to loaders; the other public static loaders are not bound here.
    /// </summary>
    public void OnInit()
    {
        mGameEnable = false;
        // Make the game object not be auto destoryed when loading new scene
        UnityEngine.Object.DontDestroyOnLoad(gameObject);

        Singleton<ScreenEffectManager>.GetInstance().OnInit();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //前缀和loader绑定
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGMCommand,
                                                       "cmd", LoadGMCommands);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCClientConfig,
                                                       "client_config", LoadClientConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCSerGroupInfo,
                                                       "serGroupInfo", LoadSrvGroupInfoConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCLoginScene,
                                                       "LoginScene", LoadLoginSceneConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCCommonLogic,
                                                       "common_logic", LoadCommonLogicConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCDefaultResource,
                                                       "default_resource", LoadDefResourceConfig);
    }

    /// <summary>
    /// Sets Global.g_index to the loop index before each pass over the managers, then restores
    /// g_mainIndex. For example, with g_clientCount 3 the passes use indices 0, 1 and 2; with a
    /// count of 0 nothing updates.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        for (int i = 0; i < Global.g_clientCount; ++i)
        {
            Global.g_index = i;
            Singleton<GameStateManager>.GetInstance().OnUpdate(deltaTime);
            // 移动寻路计算统一放到这里
            Singleton<PathManager>.GetInstance().Update();
            Singleton<AritificialIntelligent>.GetInstance().Update();
            // 怪物生成统一放到这里
            Singleton<SpawnDataManager>.GetInstance().UpdateSpawnData(Singleton<GameClient>.GetInstance().MapID);
            Singleton<CharacterSpawnManagerEx>.GetInstance().OnUpdate(Singleton<GameClient>.GetInstance().MapID);

            AntibotManager.GetInstance().TickUpdate();

            Singleton<AutoBattleManager>.GetInstance().OnUpdate();
            Singleton<NetWorkMonitor>.GetInstance().OnUpdate();
        }
        Global.g_index = Global.g_mainIndex;
    }

    public void OnFixedUpdate(float deltaTime)
    {
    }

    /// <summary>
    /// Same per-client loop as OnUpdate, but only the state manager's late update runs.
    /// </summary>
    public void OnLateUpdate(float deltaTime)
    {
        for (int i = 0; i < Global.g_clientCount; ++i)
        {
            Global.g_index = i;
            Singleton<GameStateManager>.GetInstance().OnLateUpdate(deltaTime);
        }
        Global.g_index = Global.g_mainIndex;
    }

    public void ExitGame()
    {
        Singleton<GameStateManager>.GetInstance().ExitGame();
    }

    //私有函数
    // load configs
    private static void LoadClientConfig(string xmlText)
    {
        // A failed parse keeps the previous Setting and tick-check flag, and the UI unload values
        // are still reset to zero below.
        GameSetting t_Setting = GenericXmlSerializer.ReadFromXmlString<GameSetting>(xmlText);
        if (t_Setting != null)
        {
            Setting = t_Setting;

            ZenraLix.DBRoot.UseTickCheck = t_Setting.UseTickCheck;
        }
        if (t_Setting != null)
        {
			if (t_Setting.UnLoadUI != null)
			{
				float repeatRate = t_Setting.UnLoadUI.AutoRepeatrate;
                Debug.LogError("t_AutoRepeatrate :" + repeatRate);

                // At hardware level L2 or higher, the configured repeat rate is replaced with 5.0.
                if (HardWareQuality.HardWareLevel >= (int)HardWareQuality.Level.L2)
                {
                    repeatRate = 5.0f;
                }

				GameUIManager.instance.SetUnloadUIInfo(repeatRate, t_Setting.UnLoadUI.OverTime);
			}
			else
			{
                GameUIManager.instance.SetUnloadUIInfo(0.0f, 0.0f);
			}
        }
		else
		{
            GameUIManager.instance.SetUnloadUIInfo(0.0f, 0.0f);
		}
    }

    public static void LoadLoginConfig(string xmlText)
    {
        LoginConfig t_Setting = GenericXmlSerializer.ReadFromXmlString<LoginConfig>(xmlText);
        if (t_Setting != null)
        {
            LoginCfg = t_Setting;
        }
    }

    public static void LoadStaticConfig(string xmlText)
    {
        StaticConfigSetting t_Setting = GenericXmlSerializer.ReadFromXmlString<StaticConfigSetting>(xmlText);
        if (t_Setting != null)
        {
            mStaticConfigSetting = t_Setting;
        }
    }

    public static void LoadDefResourceConfig(string xmlText)
    {
        DefaultResource t_Setting = GenericXmlSerializer.ReadFromXmlString<DefaultResource>(xmlText);
        if (t_Setting != null)
        {
            mDefResource = t_Setting;
        }
    }
    /// <summary>
    /// Roles count from 1, so role value 1 reads index 0. Values at or below 0, or past the end of
    /// the list, return null. For example, with 4 entries, role 5 gives pos 4 and null.
    /// </summary>
    public static DefaultResource.DefaultPlayerAsset GetDefaultPlayerReSource(ERole rol)
    {
        int cnt = mDefResource.DefaultPlayer.Count;
        int pos = (int)rol - 1;
        if (cnt <= pos || pos < 0)
        {
            return null;
        }

        return mDefResource.DefaultPlayer[pos];
    }

    /// <summary>
    /// Same indexing and null result as GetDefaultPlayerReSource, but against the weapon list.
    /// </summary>
    public static DefaultResource.DefaultAsset GetDefaultPlayerWeaponReSource(ERole rol)
    {
        int cnt = mDefResource.DefaultPlayerWeapon.Count;
        int pos = (int)rol - 1;
        if (cnt <= pos || pos < 0)
        {
            return null;
        }

        return mDefResource.DefaultPlayerWeapon[pos];
    }




    /// <summary>
    /// 获取默认npc资源
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static DefaultResource.DefaultAsset GetDefaultNPCReSource(NPCType type)
    {
        // Only these four NPC types have defaults; any other type returns null.
        switch (type)
        {
            case NPCType.FuncNpc:
                return mDefResource.DefaultNPC;
            case NPCType.Monster:
                return mDefResource.DefaultMonster;
            case NPCType.Pet:
                return mDefResource.DefaultPet;
            case NPCType.Mount:
                return mDefResource.DefaultMount;
            default:
                return null;

        }
    }

    public static DefaultResource.DefaultAsset GetDefaultItemReSource()
    {
        if (null == mDefResource)
            return null;
        return mDefResource.DefaultItem;
    }

    public static void LoadResVersionConfig(string xmlText)
    {
        ResVersion t_Setting = GenericXmlSerializer.ReadFromXmlString<ResVersion>(xmlText);
        if (t_Setting != null)
        {
            mResVersion = t_Setting;
        }
        // The raw XML is logged only in debug builds.
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }

    public static void LoadLoginSceneConfig(string xmlText)
    {
        LoginSceneSetting t_Setting = GenericXmlSerializer.ReadFromXmlString<LoginSceneSetting>(xmlText);
        if (t_Setting != null)
        {
            mLoginSceneSetting = t_Setting;
        }
    }

    public static void LoadSrvListUrlConfig(string xmlText)
    {
        SrvListSetting t_Setting = GenericXmlSerializer.ReadFromXmlString<SrvListSetting>(xmlText);
        if (t_Setting != null)
        {
            // Server list settings go to the login manager rather than to a field here.
            Singleton<LoginManager>.GetInstance().DomainSettings = t_Setting;
        }
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }

    //加载不同渠道的服务器分组信息
    private static void LoadSrvGroupInfoConfig(string xmlText)
    {
        xyjClient.mSrvGroupSetting = GenericXmlSerializer.ReadFromXmlString<SrvGroupSetting>(xmlText);
    }

    public static void LoadADID(string xmlText)
    {
        ADIDConfg t_Setting = GenericXmlSerializer.ReadFromXmlString<ADIDConfg>(xmlText);
        if (t_Setting != null)
        {
            mADIDConfg = t_Setting;
            // The language changes only when parsing succeeds, because it follows the newly stored
            // config.
            UILangEx.GetInstance().CurLangType = xyjClient.mADIDConfg.Lang;
        }
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }

    public static void LoadClientCodeDiffControl(string xmlText)
    {
        DiffControlList t_Setting = GenericXmlSerializer.ReadFromXmlString<DiffControlList>(xmlText);
        if (t_Setting != null)
        {
            mDiffControl = t_Setting;
        }
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }

    public static void LoadPlatFormCfg(string xmlText)
    {
        mPlatFormCfg = GenericXmlSerializer.ReadFromXmlString<PlatFormCfg>(xmlText);
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }

    public static void LoadGMCommands(string xmlText)
    {
        Commands = GenericXmlSerializer.ReadFromXmlString<GMCommands>(xmlText);
    }
    private static void LoadCommonLogicConfig(string xmlText)
    {
        CommonLogicConfig t_Setting = GenericXmlSerializer.ReadFromXmlString<CommonLogicConfig>(xmlText);
        if (t_Setting != null)
        {
            CommonLogicCfg = t_Setting;
        }
    }
    //run device check
    public static void RunDeviceCheck()
    {
        // A negative limit code shows a cancel dialog with the localized message and the memory
        // size, such as "msg[2048]"; zero or a positive code shows nothing.
        int devId = GetDeviceLimit();

        if (devId < 0)
        {
            string msg = GalsaTix.StringManagerParser.instance().GetCClauseStr("DEVICE_OS_ISSUE");
            string strMemory = SystemInfo.systemMemorySize.ToString();

            SystemMessageBox.ShowCancel("Error", string.Format("{0}[{1}]", msg, strMemory), "OK", "Main:OnCancleGameStart");
        }
    }
    public static int GetDeviceLimit()
    {
        // Zero means not checked yet, so a zero result is not cached and the check runs again on
        // the next call.
        if (0 == mDeviceCheck)
        {
            mDeviceCheck = DeviceInfo.checkDeviceLimit();
        }
        return mDeviceCheck;
    }
    public static string GetClientVersionName()
    {
        // Built from CHID on first use and cached; for example, CHID 7 gives "ClientVersion_7". A
        // later change to mADIDConfg does not update the cached name.
        if (string.IsNullOrEmpty(xyjClient.mClientVersionName))
        {
            xyjClient.mClientVersionName = string.Format("ClientVersion_{0}", xyjClient.mADIDConfg.CHID);
        }

        return xyjClient.mClientVersionName;
    }
    public static string GetResVersionName()
    {
        // Same caching, but with the ResVersion_ prefix.
        if (string.IsNullOrEmpty(xyjClient.mResVersionName))
        {
            xyjClient.mResVersionName = string.Format("ResVersion_{0}", xyjClient.mADIDConfg.CHID);
        }

        return xyjClient.mResVersionName;
    }

}
