/*
 * Declares the shared enumerations and one constant holder that the rest of the client uses for
 * states, types, table and language IDs, slots and reasons. Many enums end in a count member such
 * as eCCount, NB_ROLES or TypeCnt that is one past the last real value. Some add alias members
 * that share a value with an earlier member, so two names compare equal. A few start at a set
 * offset or leave gaps, which shifts every member after them. Reordering, inserting or renumbering
 * members changes the integers stored or compared elsewhere.
 */
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Each value is a distinct power of two (1, 2, 4 … 0x20 = 32), so several kinds can be OR-ed
    /// into one mask and tested with &amp;. For example, Audio | Animation is 5. None is 0, so it
    /// matches no bit.
    /// </summary>
    public enum DebugMonmentType
    {
        Audio = 1,
        Fx = 2,
        Animation = 4,
        SpecialEffect = 8,
        VisualProperty = 0x10,
        FxResourceLoad = 0x20,
        None = 0
    }

    public enum DesignerType
    {
        Unknown,
        Equip,
        Prop
    }

    public enum DisconReson
    {
        /// <summary>
        /// Reasons start at 100 and go up by one in hex: 0x65 is 101 and Discon_Rank, 0x6c, is 108.
        /// Code that compares or stores them by number sees this 100–108 range.
        /// </summary>
        Discon_Logout = 100,
        Discon_SelBackToLogin = 0x65,
        Discon_CreateBackToLogin = 0x66,
        Discon_ExitAndLogin = 0x67,
        Discon_EnterGameNoExit = 0x68,
        Discon_Return2Login = 0x69,
        Discon_Return2Update = 0x6a,
        Discon_Reconnect = 0x6b,
        Discon_Rank = 0x6c
    }

    public enum EActivityType
    {
        KunLunJing,
        PVE,
        Challenge,
        Multi,
        IMBattle,
        Guide,
        Meet,
        UnionBoss,
        MultiTeam,
        ImmortalMission,
        SinglePve,
        Battlefield,
        SummonBoss,
        SpIMBattle,
        multiLine,
        DailyQuestion,
        WisdomQuestion,
        ldz,
        Unknown,
        /// <summary>
        /// The chest activity is KunLunJing: its daily cap is the VIP KunLun use count.
        /// </summary>
        Chest = KunLunJing,
    }

    /// <summary>
    /// The integers are not the order of the names: False is 0 and True is 1, which matches a bool
    /// cast to int. Default is a third state, 2, for when neither is forced.
    /// </summary>
    public enum EAnimCrossFadeType
    {
        Default = 2,
        True = 1,
        False = 0
    }

    public enum EAnimEndTransform
    {
        TRANSF_NULL,
        TRANSF_NEXTSTATE,
        TRANSF_LASTSTATE
    }

    public enum EAnimRandType
    {
        Rand,
        Order
    }

    /// <summary>
    /// The real states run 0 to 7. eAS_MaxAnimationCount, 8, is their count and can size a
    /// per-state array, while eAS_Null (-1) lies outside any such index range.
    /// </summary>
    public enum EAnimationState
    {
        eAS_Null = -1,
        eAS_Idle = 0,
        eAS_Movement = 1,
        eAS_Jump = 2,
        eAS_Attack = 3,
        eAS_GetHit = 4,
        eAs_Dead = 5,
        eAs_RideIdle = 6,
        eAs_RideRun = 7,
        eAS_MaxAnimationCount = 8
    }

    public enum EAutoBuyMedicineType
    {
        None,
        UseMoney,
        UseMoneyAndBoundYB,
        UseMoneyAndBoundYBAndYB,
        /// <summary>
        /// TypeCnt is 4, and that count includes None at 0.
        /// </summary>
        TypeCnt
    }

    public enum EBattleShowType
    {
        SuggestBattle,
        RequireBattle,
        Unkown
    }

    public enum ECallResult
    {
        Success,
        FailTimes,
        FailCD,
        FailOther,
        Unknown
    }

    public enum EChangeType
    {
        /// <summary>
        /// The values sit in the 0x80–0x84 range, that is 128 to 132, rather than starting at zero.
        /// </summary>
        AddNewEntity = 0x80,
        RemoveOldEntity = 0x81,
        ConnectionReady = 0x82,
        LagDetected = 0x83,
        ProbeReceived = 0x84
    }

    public enum EChestType
    {
        e_RegionChest,
        e_RoadChest,
        /// <summary>
        /// The main (chapter) chest is the region chest; the other kind goes by route.
        /// </summary>
        EChestType_Main = e_RegionChest,
    }

    public enum EChrMoveMode
    {
        eCMM_Walk,
        eCMM_Run
    }

    public enum ECinemaID
    {
        /// <summary>
        /// eCID_Start is the only member and is 0.
        /// </summary>
        eCID_Start = 0
    }

    public enum EConfigID
    {
        /// <summary>
        /// Members number from 0 up to eCMapMarkConfig at 83. eCWelfareConfig is pinned to 85, so
        /// 84 has no name and every later member follows from 85. eCCount ends up as 106, one past
        /// eKillAndDeadEffectConfig at 105. An array sized by eCCount therefore has an unused slot
        /// at index 84.
        /// </summary>
        eCClientConfig,
        eCDatabase,
        eCMsgBin,
        eCUISymbol,
        eCRadarIcon,
        eCGMCommand,
        eCHeadInfo,
        eCStyleConfig,
        eCMessageCode,
        eCNpcFun,
        eCCharge,
        eCPanelConfig,
        eCGameUILayer,
        eCGroupSkill,
        eCGroupUpdate,
        eCGroupLottery,
        eCGroupLottery_BestReward,
        eCSerGroupInfo,
        eCXiuXian,
        eCSceneUI,
        eCNpcFunction,
        eCBattleScoreUp,
        eCUseBagItem,
        eCMask,
        eCPushMsg,
        eCUserComment,
        eCBackLingQi,
        eCItemLayer,
        eCLegacyCost,
        eCNewTreasureShow,
        eCActivityEnroll,
        eCBubbleSpeak,
        eCExpression,
        eCPetSheet,
        eCUIEffects,
        eCGiftsItem,
        eCAddItemTips,
        eCEquipGuide_WuSheng,
        eCEquipGuide_XianYi,
        eCEquipGuide_WuLing,
        eCEquipGuide_FeiYu,
        eCVipCardReward,
        eCLoginScene,
        eCAutoBattle,
        eCCommonLogic,
        eCVipReward,
        eCMenuFunction,
        eCPetFoster,
        eCPetSwallow,
        eCShopMoney,
        eCShader,
        eCGroupBoss,
        eCPetBook,
        eCMenu,
        eCMount,
        eCAnswer,
        eCCreateRole,
        eCSymbol,
        eCNewStyleConfig,
        eCAnimationConfig,
        eCGuildIcon,
        eCGuildRecruitMemberInfo,
        eCGuildConfig,
        eCRegionMap,
        eCCinema,
        eCMountFashion,
        eCItemSoulBallConfig,
        eCPlot,
        eCPetGrow,
        eCActivity,
        eCMacthList,
        ePanelHead,
        eArena,
        eCClimbTower,
        eCRespawnBase,
        eCShopType,
        eCGuildControl,
        eCMedicine,
        eCGuildBoss,
        eCGuildActiveOpen,
        eCAudioConfig,
        eCRank,
        eCMTeamAIConfig,
        eCMapMarkConfig,
        /// <summary>
        /// Pinned to 85, which leaves 84 unnamed. Removing this number would pull this member and
        /// all those after it down by one.
        /// </summary>
        eCWelfareConfig = 85,
        eCGrapGhostConfig,
        eCFuncOpenCtl,
        eCMatchConfig,
        eCActivity7DaysConfig,
        eCColorConfig,
        eCItemUseConfig,
        eCFriendConfig,
        eCLoadingTips,
        eCDefaultResource,
        eHelpPanelConfig,
        eCSheetT3SortConfig,
        eClanManifesto,
        eWorldLevelConfig,
        eCColorListConfig,
        eNpcAvaterConfig,
        ePetSkillAtlasConfig,
        eFxOpConfig,
        eLoadingBgConfig,
        eRuneLottery,
        eKillAndDeadEffectConfig,
        eCCount
    }

    public enum ECutsceneStatus
    {
        eCS_None,
        eCS_Waiting,
        eCS_Loading,
        eCS_LoadDependAsset,
        eCS_Playing,
        eCS_Pause
    }

    public enum ECutsceneType
    {
        eCT_Common,
        eCT_Task,
        eCT_Map,
        eCT_Dungeon
    }

    public enum EDialogeType
    {
        eDT_Left,
        eDT_Right
    }

    public enum EDungeonStar
    {
        /// <summary>
        /// The ten star conditions take 0 to 9 in the order listed.
        /// </summary>
        enAIDS_KillAllMonster,
        enAIDS_KillMonster,
        enAIDS_OpenAllBox,
        enAIDS_OpenCollection,
        enAIDS_PlayerDie,
        enAIDS_TimeLimit,
        enAIDS_DungeonEnd_PlayerHpPercent,
        enAIDS_PlayerHpPercent,
        enAIDS_NoUseMagicWeapon,
        enAIDS_NpcHpPercent
    }

    public enum EFashionType
    {
        e_FashionInit,
        e_FashionSingle,
        e_FashionConvert,
        e_FashionBuy,
        /// <summary>
        /// ShowTypeCnt is 4, the number of fashion kinds before it.
        /// </summary>
        ShowTypeCnt
    }

    public enum EFriendAck
    {
        enFriend_Cancle,
        enFriend_Agree
    }

    public enum EGoodsConditon
    {
        CharLevel,
        VipLevel,
        ImmortalLevel,
        CharRole,
        CharPK,
        ImmortalShopLevel,
        Title,
        Achieve
    }

    public enum EGroupBuildingType
    {
        SkillTree,
        SacriAltar,
        WareHouse,
        Mall,
        LoveTree,
        UnKnow
    }

    public enum EGuideType
    {
        eGT_Invalid,
        eGT_NewGuide,
        eGT_Pet,
        /// <summary>
        /// GuideCount is 3, one past the real guide types. MaxGuideCount is set on its own to 63
        /// and does not follow from GuideCount.
        /// </summary>
        GuideCount,
        MaxGuideCount = 63
    }

    public enum EHardwareLevel
    {
        /// <summary>
        /// A lower number means a higher level: HighLevel is 0 and LowLevel is 2. NoneLevel, at -1,
        /// sits below every real level.
        /// </summary>
        NoneLevel = -1,
        HighLevel,
        MediumLevel,
        LowLevel
    }

    public enum ELangConfigID
    {
        /// <summary>
        /// The 35 language tables take 0 to 34, so eLCCount is 35 and can size a per-table array.
        /// </summary>
        eLCStatic,
        elFuncStaticString,
        eLCStatic_Help,
        eLCUiText,
        eLCLoadingTips,
        eLCMap,
        eLCInvite,
        eLCDailyActivities,
        eLCDailyGuide,
        eLCGeneralReward,
        eLCStateTip,
        eLCPhrasesTip,
        eLCStory,
        eLCStoryGuide,
        eLCGuideEx,
        eLCExpression,
        eLCGuide,
        eLCAssistant,
        eLCUserAgree,
        eLCInvalidWords,
        eLCQuest,
        eLCPhrase,
        eLCMsgServer,
        eLCMsgClient,
        eLCFbWord,
        eLCCreatureWord,
        eLCDungeonWords,
        eLCNpcnameWords,
        eLCActionWords,
        eLCCreateRole,
        elCNpcWelcome,
        eLCNewGuide,
        eLCHelp,
        eLCGameLang,
        eLCSheetLang,
        eLCCount
    }

    public enum ELogGrade
    {
        /// <summary>
        /// The values rise from ALL at 0 through Log, Warning and Error to Undefined at 4. Order
        /// comparisons between grades depend on this sequence.
        /// </summary>
        ALL,
        Log,
        Warning,
        Error,
        Undefined
    }

    public enum EMagicOpType
    {
        e_Default,
        e_Adorn,
        e_Unload,
        e_LevelUp,
        e_Understand,
        e_Exchange,
        /// <summary>
        /// e_Null is an alias for e_Default and is 0. A value set to either name matches both.
        /// </summary>
        e_Null = e_Default,
    }

    public enum EMailChangeType
    {
        Add,
        Deltete,
        AccessoryGot,
        Readed,
        Unknown
    }

    public enum EMissionActionType
    {
        Attack,
        Talk,
        Guide,
        Undefine
    }

    public enum EMountFlyState
    {
        eMFS_None,
        eMFS_Rest,
        eMFS_RestEnd,
        /// <summary>
        /// eMFS_FlyHigh is pinned to 5, so 3 and 4 have no name and eMFS_FlyLow is 6.
        /// </summary>
        eMFS_FlyHigh = 5,
        eMFS_FlyLow
    }

    public enum EOpCollectType
    {
        /// <summary>
        /// Starts at 1, so Cancel is 2 and 0 is not a member.
        /// </summary>
        enOpCollectType_Start = 1,
        enOpCollectType_Cancel
    }

    public enum EOpen
    {
        Close,
        Open
    }

    public enum EPVPState
    {
        EFree,
        EMatching,
        EConfirming,
        EConfirmed,
        EMatchingSpan,
        /// <summary>
        /// EPvpStateCount is 5, the number of states before it.
        /// </summary>
        EPvpStateCount
    }

    public enum EPetAvtiveType
    {
        e_Adult,
        e_Baby,
        e_Variation,
        e_God
    }

    public enum EPetGradeType
    {
        e_NeiGong,
        e_WaiGong
    }

    public enum EPetNatureType
    {
        ePNT_ChengNian,
        ePNT_BaoBao,
        ePNT_BianYi,
        ePNT_ShenShou
    }

    public enum EPetOccupationType
    {
        ePOT_NeiGong,
        ePOT_WaiGong
    }

    public enum EPetOpType
    {
        e_OpInit,
        e_OpAdd,
        e_OpDelete,
        e_OpModify
    }

    public enum EPetProfessionType
    {
        e_NeiGong,
        e_WaiGong
    }

    public enum EPetSkillType
    {
        e_PetSkill_Sp,
        e_PetSkill_Self,
        e_PetSkill_Master,
        enPetSkill_Normal,
        /// <summary>
        /// e_PetSkill_Num is 4, yet e_AutoBattle_Skill follows it at 5. EPST_Normal aliases
        /// enPetSkill_Normal at 3.
        /// </summary>
        e_PetSkill_Num,
        e_AutoBattle_Skill,
        EPST_Normal = enPetSkill_Normal,
    }

    public enum EPresentType
    {
        /// <summary>
        /// ChargePresent starts at 12, so the first six kinds take 12 to 17. 18 and 19 have no
        /// name.
        /// </summary>
        ChargePresent = 12,
        NewbiewPresent,
        InvitePresent,
        ActivePresent,
        SysPresent,
        UpdateClientPresent,
        /// <summary>
        /// EGSRewardBegin and RankPVPReward are both 20, and the rank rewards count up from there
        /// to RankPlayerClimbTower at 37. Because they share a value, Enum.ToString or Enum.GetName
        /// on 20 may give either name.
        /// </summary>
        EGSRewardBegin = 20,
        RankPVPReward = 20,
        RankTitleReward,
        RankCharmReward,
        RankCombatReward,
        RankLevelReward,
        RankLingQiReward,
        RankShiLianReward,
        RankKillReward,
        ChargeFirst,
        ChargePerDay,
        ChargeSum,
        ChargeEach,
        RankCurExpReward,
        RankPetBattleScoreReward,
        RankPlayerJusticereward,
        RankPlayerEvilReward,
        RankPlayerDeathReward,
        RankPlayerClimbTower,
        /// <summary>
        /// The rank rewards under the names PresentManager maps the rank types to: battle score,
        /// pet battle score, justice, PvP score, killer and climb tower.
        /// </summary>
        RankOrcCurseReward = RankCombatReward,
        RankPetReward = RankPetBattleScoreReward,
        RankPlayerJusticeReward = RankPlayerJusticereward,
        RankPvpReward = RankPVPReward,
        RankPlayerKillerReward = RankKillReward,
        RankTopRaiderReward = RankPlayerClimbTower,
        /// <summary>
        /// The kinds PresentManager.IsHideType keeps out of the present count. Nothing numbers
        /// them, so they take the next free values after RankPlayerClimbTower (38 to 45).
        /// </summary>
        LevelPresent = 38,
        GroupPresent,
        TeamPresent,
        StartPresent,
        LoginTimePresent,
        NetConfigNotify,
        NewsNotify,
        NewsNotifyNew,
    }

    public enum EProgressType
    {
        enCollect,
        enUseItem
    }

    /// <summary>
    /// The 74 event kinds take 0 to 73, so EEventTypeCount is 74. EUnknown is pinned to 74 too,
    /// which makes it compare equal to EEventTypeCount.
    /// </summary>
    internal enum EQuestEventType
    {
        EDungeon,
        EKillMonster,
        EVitalize,
        EEnchant,
        ELevel,
        EUseItem,
        EEvaluate,
        ECollectItem,
        EClientEvent,
        EEquip,
        ECollect,
        EFindNpc,
        Disassemble,
        HeCheng,
        DailyCommit,
        Huodong,
        XiangQain,
        JiCheng,
        CompletNormalDungeon,
        ClearEliteDungeon,
        KillMonster,
        Athletics,
        WorldBoss,
        MutliPVE,
        IUBattle,
        KillPlayer,
        BaiGui,
        LianXuDengLu,
        Recharge,
        ServerOpenDay,
        Flowers,
        IUTalk,
        IUDonnate,
        ServerOpenPvPRank,
        ServerOpenBattleRank,
        Wealth,
        IUMeet,
        Sweep,
        IUPray,
        VipLevelUp,
        IUSkill,
        XianYun,
        MagicWeaponTrain,
        ApplyLottery,
        BattleField,
        MagicWeaponResolve,
        MagicWeaponCall,
        MagicWeaponAdvance,
        IUBoss,
        LuanWu,
        XiuXian,
        BattleScore,
        TurnOverCard,
        LingqiCollect,
        XianYuannMiJing,
        VitlizeToN,
        VIPCard,
        BindPhone,
        Question,
        CollectAction,
        CollectGet,
        ShiLian,
        DailyLogin,
        ShareWeChat,
        GoldenBag,
        ThreeLoop,
        WildBoss,
        BorderBoss,
        KillOCampPlayer,
        KillPlayerByTeam,
        Flowers99,
        Flowers999,
        PraiseGame,
        JoinGuild,
        EEventTypeCount,
        EUnknown = 74
    }

    public enum EQuestFinishState
    {
        NotFinished,
        Finished,
        Failed
    }

    public enum EQuestListState
    {
        AcceptedQuests,
        TempQuests,
        UnacceptedQuests,
        Invalid
    }

    public enum EQuestState
    {
        PreReqSuccess,
        PreReqFailAlreadyDone,
        PreReqFail,
        PreReqFailRunning,
        PreReqDoneNotCommit,
        /// <summary>
        /// PreReqDoneNotAccept aliases PreReqSuccess and is 0, so a check for one is also true for
        /// the other.
        /// </summary>
        PreReqDoneNotAccept = PreReqSuccess,
    }

    public enum EQuestTalkType
    {
        BeforePick,
        AfterPick,
        BeforeCommit,
        /// <summary>
        /// TalkTypeNum is 3, the count of the three talk points before it.
        /// </summary>
        TalkTypeNum
    }

    public enum ERepeatMode
    {
        Loop,
        Respawn,
        RespawnAndCut
    }

    public enum ERole
    {
        /// <summary>
        /// unknown is 0 and the six roles take 1 to 6. NB_ROLES, MAX and eRole_Num are all 7, so an
        /// array sized by them indexed by role keeps slot 0 for unknown.
        /// </summary>
        unknown,
        TianMen,
        BaiCao,
        MiaoYin,
        LingYun,
        DianCang,
        QiXia,
        NB_ROLES,
        MAX = NB_ROLES,
        eRole_Num = NB_ROLES,
    }

    public enum ESSCampType
    {
        /// <summary>
        /// unknown is 0, the four camps take 1 to 4, and NB_CAMP_TYPE is 5. enMinCampID and
        /// enMaxCampID are pinned to 1 and 3, so the range between them leaves out BianJing at 4.
        /// ESSCampType_None and ESSCampType_Max alias 0 and 5.
        /// </summary>
        unknown,
        ZongHeng,
        XiaoYao,
        TianMing,
        BianJing,
        NB_CAMP_TYPE,
        enMaxCampID = 3,
        enMinCampID = 1,
        ESSCampType_None = unknown,
        ESSCampType_Max = NB_CAMP_TYPE,
        /// <summary>
        /// First and last camp (the range UICharacterSummary checks as above None and below Max).
        /// </summary>
        RENMIN = ZongHeng,
        LUNGDI = BianJing,
    }

    public enum ESex
    {
        Male,
        Female,
        NoSex,
        /// <summary>
        /// MAX is 3, counting NoSex. Max and ESex_Male are aliases for 3 and 0.
        /// </summary>
        MAX,
        Max = MAX,
        ESex_Male = Male,
    }

    public enum EShadowType
    {
        eNone,
        eProjectionShadow,
        eRealShadow,
        eSelectProjection
    }

    public enum ESkillClass
    {
        White,
        Green,
        Blue,
        Purple,
        Orange
    }

    public enum ESpellMode
    {
        Bomb,
        Chain,
        Spray,
        Parabola,
        TargetPoint,
        Ghost,
        Self,
        UnknownSpellMode
    }

    public enum EStateSwitchFlag
    {
        eStateSwitch_Allowed,
        eStateSwitch_Blocked,
        eStateSwitch_Already,
        eStateSwitch_Wait
    }

    public enum EStickBone
    {
        Head,
        Chest,
        LeftHand,
        RightHand,
        LeftArm,
        RightArm,
        LeftLeg,
        RightLeg,
        LeftFoot,
        RightFoot,
        LeftHorm,
        RightHorm,
        LeftEye,
        RightEye,
        Tail,
        /// <summary>
        /// The fifteen bones Head to Tail take 0 to 14, and NB_StickBone is 15. Foot and FootBip
        /// follow it at 16 and 17, outside a loop up to NB_StickBone. UnKnown is pinned to 15 and
        /// so equals NB_StickBone.
        /// </summary>
        NB_StickBone,
        Foot,
        FootBip,
        UnKnown = 15
    }

    public enum EStickMode
    {
        Spawn,
        UserBone,
        Follow,
        AttachWeapon,
        VisualBone,
        BoxColiderTop,
        None
    }

    public enum ETitleTimeType
    {
        Forever,
        TimePoint,
        TimeDuration,
        TimeInterval
    }

    public enum ETitleType
    {
        Others,
        GrowUp,
        Achievement,
        Honour,
        /// <summary>
        /// NBTitleType is 4, the number of title kinds before it.
        /// </summary>
        NBTitleType
    }

    public enum EWeekDay
    {
        /// <summary>
        /// eSunday is 0 and eSaturday is 6, the same numbering System.DayOfWeek uses.
        /// </summary>
        eSunday,
        eMonday,
        eTuesday,
        eWednesday,
        eThursday,
        eFriday,
        eSaturday
    }

    public enum EWipeType
    {
        /// <summary>
        /// Starts at 1, so e_MuiltpTimes is 2 and 0 is not a member.
        /// </summary>
        e_SingleTimes = 1,
        e_MuiltpTimes
    }

    public enum EWrapMode
    {
        /// <summary>
        /// The numbers match UnityEngine.WrapMode, including Once and Clamp both being 1, so an int
        /// cast carries a value across. Since Once and Clamp are equal, the two names cannot be
        /// told apart at run time.
        /// </summary>
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum EchType
    {
        enEchInfo,
        enEnchant,
        enReplace,
        UnKnown
    }

    public enum EmHitFlyStatus
    {
        None,
        Up,
        Down
    }

    public enum EmMoveType
    {
        Normal,
        Charge,
        HitBack,
        WalkFront
    }

    public enum EmPetAptitude
    {
        Undefine,
        BackChild,
        Foster
    }

    public enum EmPetAttribute
    {
        Undefine,
        Levelup,
        Upgrade
    }

    public enum EmPetSkill
    {
        Undefine,
        Learn,
        Pick
    }

    public enum EmPetTabType
    {
        Aptitude,
        Back,
        Grow,
        Skill,
        Book
    }

    public enum EmScreenEffect
    {
        None,
        Death
    }

    public enum EmUseSkillEntity
    {
        User,
        BattlePet,
        TypeCnt,
        /// <summary>
        /// eMainBody aliases User and is 0. TypeCnt, at 2, counts User and BattlePet.
        /// </summary>
        eMainBody = User,
    }

    public enum EnchantInvSlot
    {
        /// <summary>
        /// The two slots are 100 and 101 rather than 0 and 1.
        /// </summary>
        CurrentEnchantItemSlot = 100,
        CurrentStoneSlot
    }

    public enum EnrollType
    {
        TeamEnroll,
        NearByTeam,
        /// <summary>
        /// Count is 2, the number of enroll kinds before it.
        /// </summary>
        Count
    }

    public enum EratingSex
    {
        Unknown,
        Male,
        Female
    }

    public enum EvaluateSlot
    {
        /// <summary>
        /// The two slots are 100 and 101 rather than 0 and 1.
        /// </summary>
        CurrentEvaluateItem = 100,
        CurrentEvaluateStone
    }

    /// <summary>
    /// FashionSelectType uses the same 0, 1, 2 layout, so a numeric cast between the two keeps the
    /// value.
    /// </summary>
    public enum FashioAdvanceMode
    {
        MainFashion,
        ViceFashion,
        Unknown
    }

    public enum FashionSelectType
    {
        MainFashion,
        ViceFashion,
        Unkown
    }

    /// <summary>
    /// The struct only holds compile-time string constants and has no instance fields. The three
    /// constants are read as FlushRootBrick.FlushRootBrick_WuSheng and so on.
    /// </summary>
    public struct FlushRootBrick
    {
        public const string FlushRootBrick_WuSheng = "flush_root_ws.sbrick";
        public const string FlushRootBrick_WuLing = "flush_root_wl.sbrick";
        public const string FlushRootBrick_XianYi = "flush_root_xy.sbrick";
    }

    public enum FosterType
    {
        TMoney,
        TItem,
        Unknown,
        /// <summary>
        /// TBreed_Unknown aliases Unknown and is 2.
        /// </summary>
        TBreed_Unknown = Unknown,
    }

    public enum FriendChatOpenType
    {
        Unknow,
        FriendBtnClick,
        PrivateBtnClick
    }

    public enum FriendListType
    {
        Unknow,
        Friend,
        Approve,
        Blacklist
    }

    public enum GambleCostType
    {
        RedDiamond,
        BlueDiamon,
        Point,
        UnKnown
    }
}
