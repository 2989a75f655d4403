/*
 * Acts as one shared coordinator for the lifetime of the client's manager singletons. Init
 * initializes a long fixed list of managers at startup, and ConfigLoaded runs a second pass over a
 * smaller set, including VipManager and BattlefieldManager again. Some Init calls, such as
 * UserCommentManger's, only register a config loader with ConfigLoaderManager and read no data
 * yet. Free tears everything down in three steps: ClearStaticData, then ClearSysData, then
 * ClearConfigData. ClearSysData calls ConnectedInScence, which resets scene-level state and ends
 * in ReleaseMomory. CreateInstance must run before GetInstance, which never creates the object
 * itself.
 */
using System;
using UnityEngine;
using T3GameClient;
public class T3MemoryManager
{
    /// <summary>
    /// The only instance. It stays null until CreateInstance runs, and nothing in this class sets
    /// it back to null.
    /// </summary>
    private static T3MemoryManager smT3MemoryManager = null;
    /// <summary>
    /// Creates the instance on the first call. Later calls return that same object, so calling this
    /// more than once does no harm and never replaces the instance.
    /// </summary>
    static public T3MemoryManager CreateInstance()
    {
        if (smT3MemoryManager != null)
        {
            return smT3MemoryManager;
        }

        smT3MemoryManager = new T3MemoryManager();

        return smT3MemoryManager;
    }

    /// <summary>
    /// Only reads the field and returns null if CreateInstance has not been called yet, so callers
    /// that run before creation must handle null.
    /// </summary>
    public static T3MemoryManager GetInstance()
    {
        return smT3MemoryManager;
    }

    /// <summary>
    /// Runs each manager's initialization in the exact order listed. Moving a line changes which
    /// managers are already initialized when that one starts, so keep new dependencies below the
    /// managers they use. The first few calls set up file data, resource config, UI resources,
    /// strings and localization. These come before the gameplay managers.
    /// </summary>
    public void Init()
    {
        FileDBManager.GetInstance().Init();
        ResourceConfigManager.instance.Init();
        UIResourceManager.instance.Init();
        // CharacterVersionManager is only created here and its Init is not called; ClearConfigData
        // later calls Clear on it.
        Singleton<CharacterVersionManager>.CreateInstance();
        // StringManagerParser is reached through an instance() method rather than Singleton<T>,
        // and ConnectedInScence resets the separate StringManagerClient.
        GalsaTix.StringManagerParser.instance().Init();
        UILocalization.instance.Init();
        Singleton<PanelInfoManager>.GetInstance().Init();
        Singleton<StoryManager>.GetInstance().Init();
        Singleton<StoryGuideManager>.GetInstance().Init();
        Singleton<GuideExManager>.GetInstance().Init();
        Singleton<T3GameClient.BattleScoreUpManager>.GetInstance().Init();
        Singleton<ExpressionManager>.GetInstance().Init();
        Singleton<CGuideManager>.GetInstance().Init();
        Singleton<NpcFuncManager>.GetInstance().Init();
        Singleton<AssistantManager>.GetInstance().Init();
        Singleton<GroupManager>.GetInstance().Init();
        Singleton<NiuerRunManager>.GetInstance().Init();
        Singleton<RankNewManager>.GetInstance().Init();
        Singleton<HelpPanelManager>.GetInstance().Init();
        Singleton<WeatherManager>.GetInstance().Init();
        Singleton<ZenraLix.DBRoot>.GetInstance().Init();
        Singleton<CMapManager>.GetInstance().Init();
        Singleton<WorldLevelManager>.GetInstance().Init();
        HeadBarInfoDataManager.instance.Init();
        UIHeadInfoPanelEx.instance.Init();
        Singleton<Common.MessageCodeMgr>.GetInstance().Init();
        Singleton<SheetManager>.GetInstance().Init();
        Singleton<VisualSlotManager>.GetInstance().Init();
        Singleton<DungeonManager>.GetInstance().Init();
        Singleton<PetHouseManager>.GetInstance().Init();
        Singleton<PlayerMenuManager>.GetInstance().Init();
        Singleton<SkyFightManager>.GetInstance().Init();
        Singleton<GroupMeetManager>.GetInstance().Init();
        Singleton<ShowSthManager>.GetInstance().Init();
        Singleton<GroupBossManager>.GetInstance().Init();
        Singleton<StateTipManager>.GetInstance().Init();
        Singleton<T3GameClient.AutoBattleManager>.GetInstance().Init();
        Singleton<TeleportTriggerManager>.GetInstance().Init();
        Singleton<QuestMgrEx>.GetInstance().Init();
        Singleton<GuideFx>.GetInstance().Init();
        // PoolManager is reached through its own Instance property. ClearSysData checks that
        // property for null before clearing the pool caches.
        PoolManager.Instance.Init();
        Singleton<CustomManager>.GetInstance().Init();
        Singleton<TeamManager>.GetInstance().Init();
        Singleton<GemSlotManager>.GetInstance().Init();

        Singleton<InviteManager>.GetInstance().Init();
        Singleton<PvPManager>.GetInstance().Init();
        Singleton<WorldBossManager>.GetInstance().Init();
        Singleton<GroupBuildingManager>.GetInstance().Init();
        Singleton<SuperTradeManager>.GetInstance().Init();
        Singleton<CangQiongPKManager>.GetInstance().Init();
        Singleton<FashionAdvanceManager>.GetInstance().Init();
        Singleton<ChargeManager>.GetInstance().Init();
        // Registers the everyday_reward loader before the configs load; ConfigLoaded runs Init again
        // for the VIP sheets.
        Singleton<VipManager>.GetInstance().Init();
        Singleton<FestivalManager>.GetInstance().Init();
        Singleton<BattlefieldManager>.GetInstance().Init();
        Singleton<GoldenBagManager>.GetInstance().Init();
        Singleton<EquipSuggestionManager>.GetInstance().Init();
        Singleton<ItemNoticeManager>.GetInstance().Init();
        Singleton<CAttackListManager>.GetInstance().Init();
        Singleton<ActivityTeamManager>.GetInstance().Init();
        Singleton<DoorManager>.GetInstance().Init();
        Singleton<SummonBossManager>.GetInstance().Init();
        Singleton<RadarIconManager>.GetInstance().Init();
        T3TipsManager.TipsManager.getInstance().Init();
        Singleton<GeneralRewardManager>.GetInstance().Init();
        Singleton<ChatManager>.GetInstance().Init();
        // ScriptsLoader is static; ClearConfigData later sets its mInitMsgDone flag back to false.
        ScriptsLoader.Init();
        Singleton<GameUILayerManager>.GetInstance().Init();
        Singleton<XiuxianManager>.GetInstance().Init();
        Singleton<SceneUiManager>.GetInstance().Init();
        Singleton<MaskManager>.GetInstance().Init();
        Singleton<PushMsgManger>.GetInstance().Init();
        // This only registers the UserComment XML loader. Until that config is loaded,
        // UserCommentManger.GetUrl returns an empty string.
        Singleton<UserCommentManger>.GetInstance().Init();
        Singleton<BackLingQiManager>.GetInstance().Init();
        Singleton<ItemLayerManager>.GetInstance().Init();
        Singleton<LegacyCostManager>.GetInstance().Init();
        Singleton<NewTreasureShowManager>.GetInstance().Init();
        Singleton<T3GameClient.PetSheetManager>.GetInstance().Init();
        Singleton<GameUIEffectsManager>.GetInstance().Init();
        Singleton<ItemShowManager>.GetInstance().Init();
        Singleton<T3GameClient.VipRewardManager>.GetInstance().Init();
        Singleton<PetSwallowManager>.GetInstance().Init();
        Singleton<ShaderConfManager>.GetInstance().Init();
        Singleton<MenuManager>.GetInstance().Init();
        Singleton<StrMgrEx>.GetInstance().Init();
        Singleton<ActivityEnrollManager>.GetInstance().Init();
        Singleton<MountManager>.GetInstance().Init();
        Singleton<AnswerManager>.GetInstance().Init();
        Singleton<StyleConfigManager>.GetInstance().Init();
        Singleton<SymbolManager>.GetInstance().Init();
        Singleton<AnimationConfigManager>.GetInstance().Init();
        Singleton<PetBookManager>.GetInstance().Init();
        Singleton<CreatePlayerManager>.GetInstance().Init();
        Singleton<GuildManager>.GetInstance().Init();
        Singleton<CRegionMapManager>.GetInstance().Init();
        Singleton<CBubbleSpeakManager>.GetInstance().Init();
        Singleton<BubbleSpeakConfManager>.GetInstance().Init();
        Singleton<CCinemaManager>.GetInstance().Init();
        Singleton<CEquipOperateManager>.GetInstance().Init();
        Singleton<PlotManager>.GetInstance().Init();
        Singleton<PetManager>.GetInstance().Init();
        Singleton<ActivityManager>.GetInstance().Init();
        Singleton<UIDynamicEffectManager>.GetInstance().Init();
        Singleton<UserAgreeManager>.GetInstance().Init();
        Singleton<NpcFunctionManager>.GetInstance().Init();
        Singleton<PanelHeadManager>.GetInstance().Init();
        Singleton<CClimbTowerManager>.GetInstance().Init();
        Singleton<RespawnManager>.GetInstance().Init();
        Singleton<BattleModule.MedicineManager>.GetInstance().Init();
        Singleton<TeamAIController>.GetInstance().Init();
        Singleton<AudioConfigManager>.GetInstance().Init();
        Singleton<WelfareManager>.GetInstance().Init();
        Singleton<EquipAtlasManager>.GetInstance().Init();
        Singleton<EquipeGuideManager>.GetInstance().Init();

        // UIController is initialized here, then cleared in ClearConfigData and reset in
        // ClearSysData, so one instance lives across logins.
        Singleton<UIController>.GetInstance().Init();
        Singleton<MapMarkManager>.GetInstance().Init();
        Singleton<HelperManager>.GetInstance().Init();
        Singleton<Activity7DaysManager>.GetInstance().Init();
        Singleton<FriendManager>.GetInstance().Init();
        Singleton<LoadSceneManager>.GetInstance().Init();

        ShareManager.GetInstance().Init();
        Singleton<SheetT3SortManager>.GetInstance().Init();
        Singleton<NpcAvaterManager>.GetInstance().Init();
        Singleton<PetSkillAltasManager>.GetInstance().Init();
        Singleton<CommonTipsManager>.GetInstance().Init();
        Singleton<FxOpConfigManager>.GetInstance().Init();
        Singleton<BattleModule.KillAndDeadEffectManager>.GetInstance().Init();
        Singleton<AffrimManager>.GetInstance().Init();
    }

    /// <summary>
    /// A second initialization pass for managers set up in response to loaded config. VipManager
    /// and BattlefieldManager also appear in Init, so a startup that calls both methods runs their
    /// Init twice. VItemManager, DungeonManager and AudioManager use Build, InitAllListBySheetEx
    /// and InitAudio here instead of Init.
    /// </summary>
    public void ConfigLoaded()
    {
        Singleton<Riches>.GetInstance().Init();
        Singleton<ShortcutManager>.GetInstance().Init();
        Singleton<TradeManager>.GetInstance().Init();
        Singleton<MagicWeaponManager>.GetInstance().Init();
        Singleton<TeamPvEManager>.GetInstance().Init();
        Singleton<VipManager>.GetInstance().Init();
        Singleton<BattlefieldManager>.GetInstance().Init();
        PlayerBuffManager.GetInstance().Init();
        Singleton<CharacteristicsManager>.GetInstance().Init();
        Singleton<ScoresManager>.GetInstance().Init();
        Singleton<BattlePropertyManager>.GetInstance().Init();
        Singleton<SpecialPropertyManager>.GetInstance().Init();
        Singleton<PlayerInvManager>.GetInstance().Init();
        // Build is used instead of Init; ClearSysData clears VItemManager, so Build has to run
        // again before its data is usable.
        Singleton<VItemManager>.GetInstance().Build();
        Singleton<DungeonManager>.GetInstance().InitAllListBySheetEx();
        Singleton<AudioManager>.GetInstance().InitAudio();
    }

    /// <summary>
    /// Teardown order: static login and guide data first, then per-session system data, then config
    /// data. ClearSysData releases memory partway through through ConnectedInScence.
    /// ClearConfigData then removes all UI windows and config caches, so after Free both Init and
    /// ConfigLoaded are needed to rebuild state.
    /// </summary>
    public void Free()
    {
        ClearStaticData();
        ClearSysData();
        ClearConfigData(true);
    }

    /// <summary>
    /// Frees only login, teleport-trigger, bubble-speak and guide state; ClearSysData later also
    /// skips and clears the guide manager.
    /// </summary>
    public void ClearStaticData()
    {        
        Singleton<LoginManager>.GetInstance().Free();
        Singleton<TeleportTriggerManager>.GetInstance().Free();
        Singleton<CBubbleSpeakManager>.GetInstance().Free();
        Singleton<CGuideManager>.GetInstance().Free();
    }

    /// <summary>
    /// Closes every UI window first, then drops resource, localization, config, file DB, unzip and
    /// sheet data. Singletons reached through an instance property are null-checked, while most
    /// Singleton&lt;T&gt;.GetInstance results are used directly.
    /// </summary>
    public void ClearConfigData(bool bExit = false)
    {
        if (GameUIManager.instance != null)
        {
            GameUIManager.instance.RemoveAllWindow();
        }
        if (ResourceConfigManager.instance != null)
        {
            ResourceConfigManager.instance.Clear();
        }
        if (UIResourceManager.instance != null)
        {
            UIResourceManager.instance.Clear();
        }
        if (UILocalization.instance != null)
        {
            UILocalization.instance.Clear();
        }
        // Drops every loaded config, including the UserComment data, so loaders registered in Init
        // have to run again before GetUrl returns a value.
        Singleton<ConfigLoaderManager>.GetInstance().ClearAllConfigData();
        FileDBManager.GetInstance().Reset();
        Singleton<UnZipFileManager>.GetInstance().Clear();
        Singleton<ZenraLix.DBRoot>.GetInstance().Clear();
        Singleton<CharacterVersionManager>.GetInstance().Clear();
        Singleton<Common.MessageCodeMgr>.GetInstance().Clear();
        Singleton<DungeonManager>.GetInstance().Clear();
        Singleton<CAttackListManager>.GetInstance().Clear();
        if (Singleton<SheetManager>.GetInstance() != null)
        {
            Singleton<SheetManager>.GetInstance().Clear();
        }
        Singleton<VisualSlotManager>.GetInstance().Clear();
        Singleton<ZenraLix.DBXMLManager>.GetInstance().Clear();
        Singleton<ZenraLix.DBRoot>.GetInstance().Clear();
        // Set directly as a static field, since ScriptsLoader is initialized statically from Init.
        ScriptsLoader.mInitMsgDone = false;
        // GameStateManager is reset here rather than cleared, together with the config data.
        Singleton<GameStateManager>.GetInstance().Reset();

        Singleton<ShortcutManager>.GetInstance().Clear();
        Singleton<Riches>.GetInstance().Clear();
        Singleton<UIController>.GetInstance().Clear();
        Singleton<MagicWeaponManager>.GetInstance().Clear();
        Singleton<ActivityManager>.GetInstance().Clear();
        Singleton<TeamPvEManager>.GetInstance().Clear();
        PlayerBuffManager.GetInstance().Clear();

        // PlotManager is released with Free instead of Clear.
        Singleton<PlotManager>.GetInstance().Free();
        Singleton<UIDynamicEffectManager>.GetInstance().Clear();
    }

    /// <summary>
    /// Drops per-session player and system state. The guide is skipped before it is cleared, UI
    /// state and pending client events are dropped, and every entity is removed.
    /// ConnectedInScence(false) then resets scene state and releases memory before the remaining
    /// managers below are cleared.
    /// </summary>
    public void ClearSysData()
    {
        // Skip comes before Clear, so a running guide is ended before its data is dropped.
        Singleton<CGuideManager>.GetInstance().Skip();
        Singleton<CGuideManager>.GetInstance().Clear();
        GameUIManager.instance.ClearUIState();


        Singleton<ClientEventManager>.GetInstance().ClearProcessEvent();
        // RemoveAllEntity removes the user entity too. So in the ConnectedInScence call below,
        // GetUserEntity can return null, which that method's null check handles.
        Singleton<EntityManager>.GetInstance().RemoveAllEntity();
        // Passing false tells DungeonManager.ConnectedInScence that no dungeon change happened.
        // This call ends in ReleaseMomory, so unused assets start unloading and a garbage
        // collection is forced here, mid-teardown.
        ConnectedInScence(false);
        Singleton<ZenraLix.DBRoot>.GetInstance().ClearBranch(1, false);

        Singleton<DungeonManager>.GetInstance().ResetDungeonManager();
        Singleton<FriendManager>.GetInstance().Clear();
        Singleton<FriendChatManager>.GetInstance().ReturnLoginClear();
        Singleton<VItemManager>.GetInstance().Clear();
        Singleton<TitleManager>.GetInstance().Clear();

        UIResourceManager.instance.ReturnLoginClearAtlas();
        Singleton<EquipSuggestionManager>.GetInstance().Clear();

        Singleton<GemSlotManager>.GetInstance().Clear();
        Singleton<PetHouseManager>.GetInstance().Clear();
        Singleton<FormationManager>.GetInstance().Clear();
        Singleton<GroupManager>.GetInstance().Clear();
        Singleton<T3GameClient.ShilianRushManager>.GetInstance().Clear();
        Singleton<NiuerRunManager>.GetInstance().Clear();

        Singleton<CharacterSpawnManager>.GetInstance().ClearAll();
        Singleton<SpawnDataManager>.GetInstance().Clear();

        // Checked for null because the pool may not exist; the call is skipped in that case.
        if (PoolManager.Instance != null)
        {
            PoolManager.Instance.ClearAllCache();
        }
        Singleton<GameResourcePreLoader>.GetInstance().Reset();
        Singleton<DungeonRushManager>.GetInstance().Reset();

        Singleton<ChatManager>.GetInstance().Reset();

        Singleton<InviteManager>.GetInstance().Clear();
        Singleton<PvPManager>.GetInstance().Clear();
        Singleton<DungeonTeammateInfoManager>.GetInstance().clear();
        Singleton<PlayerMenuManager>.GetInstance().Clear();
        Singleton<WorldBossManager>.GetInstance().Clear();
        Singleton<IMBattleManager>.GetInstance().Clear();
        Singleton<SkyFightManager>.GetInstance().Clear();
        Singleton<AttackModeManager>.GetInstance().Clear();
        Singleton<SuperTradeManager>.GetInstance().Clear();
        Singleton<GroupBuildingManager>.GetInstance().Clear();
        Singleton<GroupMeetManager>.GetInstance().Clear();
        Singleton<CangQiongPKManager>.GetInstance().Clear();
        Singleton<FashionAdvanceManager>.GetInstance().Clear();
        Singleton<TeamManager>.GetInstance().Clear();
        Singleton<BattleScoreChange>.GetInstance().Clear();
        Singleton<ItemCombineListSheet2Manager>.GetInstance().ClearData();


        // A static flag, cleared directly so automatic battle is off for the next session.
        AutoBattleManager.IsAutoBattle = false;
        Singleton<T3GameClient.BattleScoreUpManager>.GetInstance().SetShowState(false);
        Singleton<QuestMgrEx>.GetInstance().Clear();
        Singleton<BattlefieldManager>.GetInstance().Clear();

        Singleton<EquipeGuideManager>.GetInstance().Reset();
        Singleton<AvatarManager>.GetInstance().Reset();
        Singleton<CAvatarManager>.GetInstance().Reset();
        // GoldenBagManager uses OnClear rather than Clear.
        Singleton<GoldenBagManager>.GetInstance().OnClear();
        Singleton<VipManager>.GetInstance().Reset();
        VoiceManager.instance.Reset();
        Singleton<UIController>.GetInstance().Reset();
        Singleton<TeamPvEManager>.GetInstance().Reset();
        Singleton<CAttackListManager>.GetInstance().Reset();
        Singleton<BattlePropertyManager>.GetInstance().Clear();
        Singleton<DoorManager>.GetInstance().Clear();
        Singleton<SummonBossManager>.GetInstance().Clear();
        Singleton<PetBookManager>.GetInstance().Clear();
        Singleton<CrossGroupManager>.GetInstance().Free();
        Singleton<ChargeManager>.GetInstance().Clear();
        Singleton<ActivityManager>.GetInstance().ClearData();
        // ActivityEnrollManager rebuilds its sort list here instead of being cleared.
        Singleton<ActivityEnrollManager>.GetInstance().GenerateSortList();
        Singleton<TeamManager>.GetInstance().Clear();
        Singleton<GuildManager>.GetInstance().ClearMyGuildInfo();
        Singleton<TeamAIController>.GetInstance().Clear();
        Singleton<CCinemaManager>.GetInstance().ClearSysData();
        Singleton<HelperManager>.GetInstance().Clear();
        Singleton<GuildManager>.GetInstance().Clear();
        Singleton<Activity7DaysManager>.GetInstance().ClearSysData();
        Singleton<RankNewManager>.GetInstance().Clear();
        Singleton<NewCharInfoManager>.GetInstance().clear();
        Singleton<CommonTipsManager>.GetInstance().Free();
        Singleton<FashionAdvanceManager>.GetInstance().ResetInfo();
        Singleton<CEquipFixManager>.GetInstance().Clear();
        Singleton<MountManager>.GetInstance().Clear();
        Singleton<MoneyManger>.GetInstance().ClearData();
        Singleton<PlayerInvManager>.GetInstance().ClearData();
        Singleton<PetManager>.GetInstance().ClearPetInfo();
    }

    /// <summary>
    /// Resets scene-scoped state when entering a scene. All entities except the user are removed,
    /// and the user keeps its object but loses its battle data. Dungeon, team, quest, activity, tip
    /// and visibility managers are reset. dungeonChanged is passed only to DungeonManager. The
    /// method ends with ReleaseMomory, so every call forces asset unloading and a collection.
    /// </summary>
    public void ConnectedInScence(bool dungeonChanged = false)
    {
        GalsaTix.StringManagerClient.instance().Reset();
        Singleton<EntityManager>.GetInstance().RemoveAllEntityNotUser(true);
        Singleton<CharacterSpawnManagerEx>.GetInstance().Clear();
        // The user entity may not exist, for example after ClearSysData has removed every entity,
        // so battle data is cleared only when one is found.
        UserEntity targetUser = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (targetUser != null)
        {
            targetUser.ClearBattleData();
        }


        Singleton<NewComerFoundationManager>.GetInstance().ClearNewComerFoundationData();
        Singleton<DungeonRushManager>.GetInstance().ConnectedInScence();
        Singleton<TeamPvEManager>.GetInstance().Reset();
        Singleton<DungeonManager>.GetInstance().ConnectedInScence(dungeonChanged);
        Singleton<StateTipManager>.GetInstance().Reset();
        Singleton<EntityVisibilityManager>.GetInstance().Clear();
        Singleton<AnnounceNoticeManagerEx>.GetInstance().Clear();
        Singleton<TeamManager>.GetInstance().Clear();
        Singleton<QuestMgrEx>.GetInstance().Clear();
        Singleton<ActivityManager>.GetInstance().ResetClearData();
        Singleton<WorldLevelManager>.GetInstance().Clear();
        // AffrimManager is initialized again rather than cleared, so each scene connection
        // restarts it from its Init state.
        Singleton<AffrimManager>.GetInstance().Init();

        ReleaseMomory();
    }

    /// <summary>
    /// Resources.UnloadUnusedAssets starts an asynchronous unload and returns at once. GC.Collect
    /// then runs while that unload is still in progress, not after it finishes. Both are costly, so
    /// this should stay off per-frame paths.
    /// </summary>
    public void ReleaseMomory()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
