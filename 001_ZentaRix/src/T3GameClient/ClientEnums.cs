/*
 * Client enumerations for entity kinds, currencies, counters, dungeons, input events, entity
 * properties, team operations and other states. Every member has an explicit value, so moving
 * lines changes no numbers. Several enums end with a count or unknown member. Some add alias names
 * that share a value with an earlier member, so two names can compare equal.
 */
namespace T3GameClient
{
    /// <summary>
    /// MaxIndex 3 is one past Mount 2, the number of indexes counting Unkown 0.
    /// </summary>
    public enum ChildListIndex
    {
        Unkown = 0,
        Weapon = 1,
        Mount = 2,
        MaxIndex = 3,
    }

    /// <summary>
    /// Undefine 0 is the default value; the four codes run 1 to 4.
    /// </summary>
    public enum CtlCode
    {
        Undefine = 0,
        LoginGame = 1,
        UpdateSrvList = 2,
        LoginErr = 3,
        MyServer = 4,
    }

    public enum DungeonType
    {
        StoryDungeon = 0,
        PreventDungeon = 1,
        SeekDungeon = 2,
    }

    /// <summary>
    /// e_None 0 is the default value; the difficulties run 1 to 4 in the order written.
    /// </summary>
    public enum EActiveDungeonDiff
    {
        e_None = 0,
        e_SimpleDiff = 1,
        e_MiddleDiff = 2,
        e_HardDiff = 3,
        e_Nightmare = 4,
    }

    public enum EActiveDungeonType
    {
        e_PurpleDungeon = 0,
        e_OrangeDungeon = 1,
        e_HolyDungeon = 2,
    }

    /// <summary>
    /// Ten ids, 0 to 9, with no gaps.
    /// </summary>
    public enum ECounterOtherId
    {
        counterid_pvp_honor = 0,
        counterid_energy = 1,
        counterid_friend_get_energy_value = 2,
        counterid_give_energy_friend_num = 3,
        counterid_wild_monster_kill_num = 4,
        counterid_mystery_buy = 5,
        counterid_vipcard_gift = 6,
        counterid_viplogin_gift = 7,
        counterid_golden_bag = 8,
        counterid_send_vip_mail = 9,
    }

    /// <summary>
    /// counter_none -1 is the only negative value. The numbers skip 9, 10, 27 to 29 and 31.
    /// </summary>
    public enum ECounterType
    {
        counter_none = -1,
        counter_mission = 0,
        counter_activity = 1,
        counter_other = 2,
        counter_dungeon = 3,
        counter_Equipdungeon = 4,
        counter_login = 5,
        counter_guild_donate = 6,
        counter_wildboss = 7,
        counter_dungeon_ghost = 8,
        counter_dungeon_reset = 11,
        counter_arena = 12,
        counter_climb_to = 13,
        counter_dungeon_payrespawn = 14,
        counter_wild_payrespawn = 15,
        counter_dungeon_pointrespawn = 16,
        counter_wild_pointrespawn = 17,
        counter_guild_build = 18,
        counter_guild_drink = 19,
        counter_cangqiong_pk = 20,
        counter_guild_boss = 21,
        counter_worldboss = 22,
        counter_guildBattle = 23,
        counter_sanHuan = 24,
        counter_spawnbot = 25,
        counter_notice = 26,
        counter_battle_pk = 30,
        counter_redpacket = 32,
        counter_festival = 33,
        counter_wild_guaji = 34,
        counter_break = 35,
        // The guild activities and the multi-match rooms; no caller or data gives their numbers,
        // so they take the values after counter_break and ActivityEntrySheet's 36.
        ECT_Guild = 37,
        ECT_MultiMatchRoom = 38,
        /// <summary>
        /// These two are aliases, not new counters: both equal counter_dungeon, 3. A switch cannot
        /// list them as separate cases, and Enum.ToString on 3 may give any of the three names.
        /// </summary>
        ECT_Dungeon = counter_dungeon,
        CT_Dungeon = counter_dungeon,
    }

    /// <summary>
    /// Zero to Nine are 0 to 9 and UniqueZero to UniqueThree are 10 to 13. SkillKey0 and
    /// ExpressionAction0 alias the first member of each group, so SkillKey0 is 0 and
    /// ExpressionAction0 is 10.
    /// </summary>
    public enum ECustomEvent
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        UniqueZero = 10,
        UniqueOne = 11,
        UniqueTwo = 12,
        UniqueThree = 13,
        MoveUp = 14,
        MoveDown = 15,
        MoveLeft = 16,
        MoveRight = 17,
        SpeedUp = 18,
        SpeedDown = 19,
        Escape = 20,
        LogShow = 21,
        PackShow = 22,
        RideMount = 23,
        ShowEntity = 24,
        PickItem = 25,
        TabKey = 26,
        TestKey = 27,
        XPKey = 28,
        /// <summary>
        /// Undefine 29 is the highest value; the two aliases after it reuse 0 and 10.
        /// </summary>
        Undefine = 29,
        SkillKey0 = Zero,
        ExpressionAction0 = UniqueZero,
    }

    public enum EFriendTab
    {
        EMyFriend = 0,
        ELately = 1,
        EEnemy = 2,
        EBlack = 3,
        EAddFriend = 4,
    }

    /// <summary>
    /// eGN_Start shares 0 with eGN_ImageTip, and eGN_Count 5 is one past eGN_XP 4. Counting from
    /// eGN_Start while below eGN_Count visits each of the five notices once.
    /// </summary>
    public enum EGuideNotice
    {
        eGN_ImageTip = 0,
        eGN_Rocker = 1,
        eGN_AttackIcon = 2,
        eGN_Skill = 3,
        eGN_XP = 4,
        eGN_Count = 5,
        eGN_Start = eGN_ImageTip,
    }

    public enum EGuideTipsType
    {
        eGTT_Left = 0,
        eGTT_Right = 1,
        eGTT_Count = 2,
    }

    /// <summary>
    /// eMax 2 counts eCity and eBattle; BattleInterface is another name for eBattle, 1, not a third
    /// type.
    /// </summary>
    public enum EInterfaceType
    {
        eCity = 0,
        eBattle = 1,
        eMax = 2,
        BattleInterface = eBattle,
    }

    public enum EMenuDir
    {
        eTop = 0,
        eRight = 1,
        eBottom = 2,
        eFix = 3,
    }

    /// <summary>
    /// MoneyTypeCount 6 counts Blue 0 through LingQi 5. These numbers do not match T3MoneyType's,
    /// where 0 is BOUND_MONEY.
    /// </summary>
    public enum EMoneyType
    {
        Blue = 0,
        Red = 1,
        Coin = 2,
        Energy = 3,
        ZhenQi = 4,
        LingQi = 5,
        MoneyTypeCount = 6,
    }

    public enum EMountTab
    {
        e_Attribute = 0,
        e_Rune = 1,
        e_Illusion = 2,
    }

    public enum EParticleCreatorType
    {
        ECreator_Unknown = 0,
        ECreator_User = 1,
        ECreator_Player = 2,
        ECreator_UserPet = 3,
        ECreator_PlayerPet = 4,
        ECreator_Monster = 5,
        ECreator_Other = 6,
    }

    public enum ERuneOpration
    {
        e_Attribute = 0,
        e_Build = 1,
        e_Baptize = 2,
    }

    public enum ESlotType
    {
        Invalid = 0,
        Server = 1,
        Client = 2,
        NpcAvatar = 3,
        PetAvatar = 4,
        MountAvatar = 5,
        Cinema = 6,
    }

    /// <summary>
    /// UseMedicineSettingTypeCnt equals PetUseMedicineByHp, 3, so it names the last setting rather
    /// than one past it. The settings 1 to 3 number three, and None 0 is not counted.
    /// </summary>
    public enum EmAutoBattleSettingType
    {
        None = 0,
        PlayerUseMedicineByHp = 1,
        PlayerUseMedicineByMp = 2,
        PetUseMedicineByHp = 3,
        UseMedicineSettingTypeCnt = PetUseMedicineByHp,
    }

    /// <summary>
    /// Invalid -1 lies below User 0. SelfPlayer is an alias of User, so both names compare equal at
    /// 0.
    /// </summary>
    public enum EntityType
    {
        Invalid = -1,
        User = 0,
        Player = 1,
        SimpleNpc = 2,
        NPC = 3,
        Item = 4,
        Collection = 5,
        FX = 6,
        Weapon = 7,
        Mount = 8,
        Pet = 9,
        Unknown = 10,
        /// <summary>
        /// A player model that stands for a player (its visual properties are read like a
        /// player's); nothing numbers it, so it takes the value after Unknown.
        /// </summary>
        Dummy = 11,
        SelfPlayer = User,
    }

    public enum IUState
    {
        IUState_Normal = 0,
        IUState_Disbanding = 1,
    }

    /// <summary>
    /// Numbered from 1, so default(LineQuality), 0, matches no member.
    /// </summary>
    internal enum LineQuality
    {
        WHITE = 1,
        GRENN = 2,
        BLUE = 3,
        PURPLE = 4,
        ORANGE = 5,
    }

    public enum LoadLevelType
    {
        EmptyLevel = 0,
        NewLevel = 1,
    }

    /// <summary>
    /// Six statuses, 0 to 5, none of them marked as a count.
    /// </summary>
    public enum MountLevelStatus
    {
        e_NotMaxLevelWithoutExpProp = 0,
        e_NotMaxLevel = 1,
        e_AlreadyMaxLevel = 2,
        e_AlreadyPlayerLevel = 3,
        e_ArrivalMaxLevel = 4,
        e_ArrivalPlayerLevel = 5,
    }

    public enum MouseCodeEnum
    {
        None = 0,
        ScrollWheel = 1,
        X = 2,
        Y = 3,
    }

    public enum NPCType
    {
        Unkown = 0,
        FuncNpc = 1,
        Monster = 2,
        Pet = 3,
        Mount = 4,
    }

    /// <summary>
    /// The three failure codes 0 to 2 come before NiuerRunOneMoreTimeSuccess 3, so the default
    /// value 0 is a failure code.
    /// </summary>
    public enum NiuerAgainStatus
    {
        NiuerRunOneMoreTimeCoinNotEnough = 0,
        NiuerRunOneMoreTimeIsInGame = 1,
        NiuerRunOneMoreTimeNotObtainPrize = 2,
        NiuerRunOneMoreTimeSuccess = 3,
    }

    internal enum NiuerRewardQuality
    {
        NiuerRewardQualityBlue = 0,
        NiuerRewardQualityPurple = 1,
        NiuerRewardQualityOrange = 2,
    }

    /// <summary>
    /// As above, success comes last at 4, after the four failure codes 0 to 3.
    /// </summary>
    public enum NiuerRewardsStatus
    {
        ObtainNiuerRewardBagFull = 0,
        ObtainNiuerRewardHadObtain = 1,
        ObtainNiuerRewardNotOpenALL = 2,
        ObtainNiuerRewardNotInGame = 3,
        ObtailNiuerRewardSuccess = 4,
    }

    internal enum ObtainOfflineExpType
    {
        OneTime = 0,
        TwoTime = 1,
        ThreeTime = 2,
    }

    public enum PositionType
    {
        Leader = 0,
        DeputyLeader = 1,
        Member = 2,
    }

    /// <summary>
    /// Only Success 1 is named; 0, the default, and every other code have no member name.
    /// </summary>
    public enum RetCode
    {
        Success = 1,
    }

    /// <summary>
    /// ST_Default 0 is the default; the named scenes run 1 to 17 with no gaps.
    /// </summary>
    public enum SceneType
    {
        ST_Default = 0,
        ST_XianYun = 1,
        ST_LingQiCangBaoGe = 2,
        ST_TianZhiShiLian = 3,
        ST_DuoRenFuBen = 4,
        ST_City = 5,
        ST_Jingji = 6,
        ST_XianChongLeYuan = 7,
        ST_WorldBoss = 8,
        ST_CallBoss = 9,
        ST_LuanWuCangQiong = 10,
        ST_XianMengZhan = 11,
        ST_KuaFuXianMengZhan = 12,
        ST_YeWaiPK = 13,
        ST_XianMengHui = 14,
        ST_YingXiongZhanChang = 15,
        ST_BaHuangLianYu = 16,
        ST_BaiCaoFeng = 17,
    }

    /// <summary>
    /// Unknown 9 lies between the base kinds 0 to 8 and the extra kinds 10 to 13, so it is not the
    /// highest value.
    /// </summary>
    public enum SimpleNpcType
    {
        NPC = 0,
        Teleport = 1,
        Monster = 2,
        Collection = 3,
        EnterDgTp = 4,
        LeaveDgTp = 5,
        EnterWildTp = 6,
        DynamicPlace = 7,
        ClimbTower = 8,
        Unknown = 9,
        /// <summary>
        /// The names EntityManager gives the simple NPC kinds (a sheet's NpcType may be either
        /// name): collection and teleport are the kinds above; mine, hide, item and door have no
        /// number here and take the values after Unknown.
        /// </summary>
        eSNT_Collection = Collection,
        eSNT_Teleport = Teleport,
        eSNT_Mine = 10,
        eSNT_Hide = 11,
        eSNT_Item = 12,
        eSNT_Door = 13,
    }

    /// <summary>
    /// NB_MoneyType 4 counts the four kinds 0 to 3.
    /// </summary>
    public enum T3MoneyType
    {
        BOUND_MONEY = 0,
        UNBOUND_MONEY = 1,
        BOUND_YUANBAO = 2,
        UNBOUND_YUANBAO = 3,
        NB_MoneyType = 4,
    }

    /// <summary>
    /// NbMissionGiverStates 8 counts states 0 to 7 only. The teleport states 9 to 12 and Unkonwn 13
    /// lie above it, so it is not an upper bound on the values.
    /// </summary>
    public enum TNPCMissionGiverState
    {
        AwaitingFirstData = 0,
        NotAMissionGiver = 1,
        ListHasOutOfReachMissions = 2,
        ListHasAlreadyTakenMissions = 3,
        ListHasAvailableMission = 4,
        AutoHasUnavailableMissions = 5,
        AutoHasAvailableMission = 6,
        ListHasAlreadyDoneMissions = 7,
        NbMissionGiverStates = 8,
        NpcTeleportState = 9,
        EnterDgTpState = 10,
        LeaveDgTpState = 11,
        EnterWildTpState = 12,
        Unkonwn = 13,
    }

    /// <summary>
    /// Values run from 0 to 63 with no gaps, 64 distinct values, and Unkonwn 64 is one past the
    /// last.
    /// </summary>
    public enum TProperty
    {
        isSelectable = 0,
        isGivable = 1,
        isTalkableTo = 2,
        isUsable = 3,
        isChargeable = 4,
        isLookableAt = 5,
        isAttackable = 6,
        isCurativable = 7,
        isInvitable = 8,
        isHarvestable = 9,
        canExchangeItem = 10,
        isMountable = 11,
        isLootable = 12,
        isAfk = 13,
        isInvulnerable = 14,
        /// <summary>
        /// Each freeProperty name is one above its value, from freeProperty16 at 15 to
        /// freeProperty32 at 31, and later freeProperty64 at 63.
        /// </summary>
        freeProperty16 = 15,
        freeProperty17 = 16,
        freeProperty18 = 17,
        freeProperty19 = 18,
        freeProperty20 = 19,
        freeProperty21 = 20,
        freeProperty22 = 21,
        freeProperty23 = 22,
        freeProperty24 = 23,
        freeProperty25 = 24,
        freeProperty26 = 25,
        freeProperty27 = 26,
        freeProperty28 = 27,
        freeProperty29 = 28,
        freeProperty30 = 29,
        freeProperty31 = 30,
        freeProperty32 = 31,
        isGiddyState = 32,
        isSleepState = 33,
        isConfusionState = 34,
        isSlientState = 35,
        isTieState = 36,
        isFastenState = 37,
        isFoxState = 38,
        isStoneState = 39,
        /// <summary>
        /// Aliases of the states 32 to 39, not new values. EPRO_STATE_RIVET is isTieState, 36, the
        /// one pair whose names differ.
        /// </summary>
        EPRO_STATE_GIDDY = isGiddyState,
        EPRO_STATE_SLEEP = isSleepState,
        EPRO_STATE_CONFUSION = isConfusionState,
        EPRO_STATE_SLIENT = isSlientState,
        EPRO_STATE_RIVET = isTieState,
        EPRO_STATE_FASTEN = isFastenState,
        EPRO_STATE_FOX = isFoxState,
        EPRO_STATE_STONE = isStoneState,
        isBlindState = 40,
        isPhysicalAvoidState = 41,
        isMagicAvoidState = 42,
        isInvincibleState = 43,
        isReverseDamageState = 44,
        isReflectDamageState = 45,
        isTransformationHP = 46,
        isEnchanceDmgToMonster = 47,
        isIceState = 48,
        isPoisonState = 49,
        isElectricityState = 50,
        isFireState = 51,
        isWindState = 52,
        isLigthState = 53,
        isFancyState = 54,
        isWhirlWindStateP1 = 55,
        isContinued01 = 56,
        isSpawnState = 57,
        isWhirlWindStateM1 = 58,
        isInvincibleNoWordState = 59,
        isHitDown = 60,
        isHitBack = 61,
        isHitFly = 62,
        freeProperty64 = 63,
        Unkonwn = 64,
    }

    public enum TargetEnum
    {
        Height = 0,
        Distance = 1,
        PanX = 2,
        PanY = 3,
        Pivot = 4,
    }

    /// <summary>
    /// Invalid 2 follows the two person kinds, Mate 0 and Applyer 1.
    /// </summary>
    public enum TeamPersonType
    {
        Mate = 0,
        Applyer = 1,
        Invalid = 2,
    }

    /// <summary>
    /// unknown 8 is one past the last operation, enTeamInvited 7.
    /// </summary>
    public enum TtmOper
    {
        enMemberBasicFlush = 0,
        enMemberHPMPFlush = 1,
        enMemberPosFlush = 2,
        enMemberClear = 3,
        enApplyerBasicFlush = 4,
        enApplyerClear = 5,
        enTeamFlag = 6,
        enTeamInvited = 7,
        unknown = 8,
    }
}
