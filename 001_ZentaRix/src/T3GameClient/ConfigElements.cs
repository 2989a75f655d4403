/*
 * Declares plain data classes for the client's XML configuration: GameSetting holds the game-wide
 * tunables, and the other classes hold GM command definitions, camera parameters, default asset
 * names, ranking categories and help pages. Each value sits in a public field, and nested classes
 * form the tree of XML elements. Field initializers and the GameSetting constructor supply
 * defaults that XmlSerializer keeps for any element the XML omits. RankItemInfo.IsItemClose is the
 * only method. There is no shared state and no required call order beyond construction before
 * reading the fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace T3GameClient
{
    #region 游戏全局设置
    /// <summary>
    /// Gives this class the XML type name GameSetting for XmlSerializer, so that name does not
    /// follow the CLR class name or namespace.
    /// </summary>
    [XmlType(TypeName = "GameSetting")]
    public class GameSetting
    {
        /// <summary>
        /// Groups the UI-unload timings and the resource threshold. The initializers apply whenever
        /// an instance is created, so a partial XML element keeps these values for the children it
        /// leaves out.
        /// </summary>
        public class UnLoadUIInfo
        {
	        public float AutoRepeatrate = 10f;
	        public float OverTime = 50f;
            public float AtlasRemoveTime = 60f;
	        public float AtlasRemoveRepeatrate = 10f;
            /// <summary>
            /// An int count, unlike the four float timings above it.
            /// </summary>
            public int UnLoadResouceThreshod = 50;
        }

        /// <summary>
        /// Has no initializers, so any child missing from the XML reads as 0.
        /// </summary>
        public class PingElement
        {
            public int PingFastValue;
            public int PingNormalValue;
            public float RefreshPingRate;
        }

        /// <summary>
        /// Chat limits. GameSetting.Chat is created with these defaults up front, so they hold even
        /// when the XML has no Chat element.
        /// </summary>
        public class ChatElement
        {
            public int ChatMaxLinePerChannel = 30;
            public int ChatMaxInfoCount = 30;
            public int ChatMaxShowCount = 3;
            public int ChatMaxShowChars = 30;
        }

        public class PetEffectElement
        {
            public float PetOneTime;
            public float PetShiTime;
            public float BackBtnShowTime;
        }

        /// <summary>
        /// Three display strings. Each stays null unless the XML supplies it.
        /// </summary>
        public class GameStaticSettingElement
        {
            public string ApproveNum;
            public string IsbnNum;
            public string CopyRight;
        }

        /// <summary>
        /// Wraps one string so that each entry of GameSetting.Channels is its own XML element. The
        /// field name Chanel is the element name, so renaming it changes the expected XML.
        /// </summary>
        public class MsgCodeChannel
        {
            public string Chanel;
        }

        public class ExcludeWindow
        {
            public string Name;
        }

        /// <summary>
        /// Pairs a Role string with a RewardSheet string. Each entry in GameSetting.RechargeRewards
        /// is one such pair.
        /// </summary>
        public class RechargeReward
        {
            public string Role;
            public string RewardSheet;
        }

        public class LandElement
        {
            public int LandId;
        }

        /// <summary>
        /// Network timing values with no initializers. If NetConfig is present but a child is
        /// missing, that timeout reads as 0.
        /// </summary>
        public class NetWork
        {
            public int PingInterval;
            public int NetTimeout;
            public bool ReportSendError;
            public int HttpSvlTimeout;
            public int HttpLoginTimeout;
            public int HttpCheckTimeout;
        }

        public class DisplaySetting
        {
            public int MaxPlayerNum;
            public int MinPlayerNum;
            public int VisibleEntityChangeRate;
            public int MaxPetNum;
            public int VisiblePetChangeRate;
            public bool IsFxHide;
            public bool IsHeadInfoShow;
            public bool IsAudioOn;
            public bool IsMusicOn;

            /// <summary>
            /// The only constructor is private, so code outside this class cannot create an
            /// instance with new. It sets the display defaults: up to 10 players, 0 minimum, change
            /// rates of 5, no pets, effects shown, head info shown, and audio and music on.
            /// </summary>
            private DisplaySetting()
            {
                MaxPlayerNum = 10;
                MinPlayerNum = 0;
                VisibleEntityChangeRate = 5;
                MaxPetNum = 0;
                VisiblePetChangeRate = 5;
                IsFxHide = false;
                IsHeadInfoShow = true;
                IsAudioOn = true;
                IsMusicOn = true;
            }
        }

        /// <summary>
        /// One auto-battle entry: a skill id with an AutoType and an AutoParam int. All four fields
        /// are public, so mNextTime is written to and read from XML like the others.
        /// </summary>
        public class AutoBattleSkill
        {
            public int SkillID;
            public int AutoType;
            public int AutoParam;
            public float mNextTime;
        }

        /// <summary>
        /// Coordinates are ints, so a position read from XML cannot hold a fractional value.
        /// </summary>
        public class ConfVector
        {
            public int PosX;
            public int PosY;
            public int PosZ;
        }

        /// <summary>
        /// Three independent position lists. Each is null unless its element is present in the XML.
        /// </summary>
        public class ButtonPosType
        {
            public List<ConfVector> Btn1Pos;
            public List<ConfVector> Btn2Pos;
            public List<ConfVector> Btn3Pos;
        }

        public class RandomRoleNameInfo
        {
            public int RandomRoleNameCount;
        }

        public class XiuXianIcon
        {
            public string Icon;
        }

        public class CVIPAddActivityType
        {
            public uint VipAddExpType;
            public string ActivityName;
        }

        /// <summary>
        /// SkillIds has no initializer and stays null when absent. GroupLevel falls back to 6.
        /// </summary>
        public class GroupSkillHide
        {
            public List<int> SkillIds;
            public int GroupLevel = 6;
        }

        public bool DebugFlg;
        public string DefaultItemMesh;
        public string DefaultItemTexture;

        /// <summary>
        /// These class-typed fields have no initializer, so each is null when the XML omits its
        /// element. The same holds for NetConfig, RandomRoleName, GroupSkillRemove,
        /// DunButtonPosList, CameraPramList and both DeviceLimitSetting fields, so code reading
        /// them must handle null.
        /// </summary>
        public UnLoadUIInfo UnLoadUI;
        public PingElement Ping;
        /// <summary>
        /// List fields without an initializer, such as Channels, RechargeRewards and NewbieLand,
        /// are null rather than empty when absent.
        /// </summary>
        public List<MsgCodeChannel> Channels;
        public List<RechargeReward> RechargeRewards;

        public int Platform;
        public int ValuableItem;

        public int MaxItemCD = 6; //第二栏技能最大数

        public List<int> NewbieLand;
        public int NewbieDungeon;

        public float DeltaChatInfoTime;
        public float MedicationFlashRate;
        public float MedicationBeginFlashValue;

        public bool UseStringCache;

        /// <summary>
        /// XmlIgnore keeps GameId out of serialization. It is never filled from XML and stays 0
        /// until code assigns it.
        /// </summary>
        [XmlIgnore]
        public int GameId;

		/// <summary>
		/// A bool with a true initializer only becomes false when the XML states false. An empty or
		/// missing element keeps true.
		/// </summary>
		public bool UseNewUpdateWay = true;

        public string CanAccFx;
        public string CanCommitFx;
        public string CanNotCommitFx;

        public DeviceLimitSetting IOSLimitSetting;
        public DeviceLimitSetting AndroidLimitSetting;

	    public string ScreenBlendAudio;

	    public int ViewScope;
	    public NetWork NetConfig;
        public uint ConsignRequestNb;
        public uint HighLevel;

        public int GroupCreateMoney;
        public string GroupCreateHornour;
        public string GroupCreateUbyb;
        /// <summary>
        /// These three objects are created at construction, so they are non-null before any XML is
        /// read.
        /// </summary>
        public ChatElement Chat = new ChatElement();
        public PetEffectElement PetEffect = new PetEffectElement();
        public GameStaticSettingElement GameStaticSetting = new GameStaticSettingElement();

        public string PetActiveFx;
        public string ExpRune = "u_or_601.sitem";
        public string PetBornFx;
        public string PetAdvancedFx;
        public string YQSheetName = "youqing.sitem";
        public string ExpSheetName = "exp.sitem";
        /// <summary>
        /// Holds three sheet names joined by colons, while most other multi-value strings in this
        /// class use commas.
        /// </summary>
        public string BetSheetList = "g_zc_001.sitem:g_zc_002.sitem:g_zc_003.sitem";

        public string PetPlayFx;

        public uint PetAutoSelectLevel;

        public int PetAutoQuality;

	    public float PvPCalcDelay = 1.0f;

        public RandomRoleNameInfo RandomRoleName;

        public bool IsShowFirstChargeBtn;

        public int AskForTeammatesCost = 0; //钻石

        /// <summary>
        /// Filled with four map ids by the constructor at the end of this class.
        /// </summary>
        public List<int> MustPauseMaps;

	    public string SkyShilianSheet = string.Empty;

        public int OffLineFriendNumber;

        public float PlayEffectsIntervalTime;

	    public float GuideRemainTime = 1.0f;

	    public int GMREPLYCOUNT = 10;

        public float SuspendTime;

	    /// <summary>
	    /// A separate setting from Chat.ChatMaxLinePerChannel, which defaults to 30. Changing one
	    /// does not affect the other.
	    /// </summary>
	    public int MaxLinePerChannel = 20;
	    public string ChannelCD = string.Empty;

        public List<AutoBattleSkill> AutoBattleSkillList;

        public GroupSkillHide GroupSkillRemove;

        public bool UseTickCheck;
        public bool UseVItemConsume = true;
        public bool ForceConsume = true;
        /// <summary>
        /// The default is negative.
        /// </summary>
        public int PetMenuPos = -100;

        public int WaitingInfoMaxLimitOfFx = 32; //排队特效上限 32

        public int InstanceWaiterMaxLimitOfFx = 32;//副本挑战人数特效上限 32

        public List<int> CustomAttackMode;

        public float PetSpeedModifer = 5f;

        public uint PetHatchCostPerMinute = 5u;//孵化宠物每分钟花费

	    public string InviteMD5Key = string.Empty;

	    public int InviteCodeLen = 10;

        /// <summary>
        /// Independent of SellFactor further down, even though both default to 10.
        /// </summary>
        public float ItemSellFactor = 10f;
        public List<int> DungeonGuideMapId;
        public int MaxLiveness;

        public List<int> MailPromptLevel;

        public float PetAutoSelectProtectTime = 0.8f;
			/// <summary>
			/// A comma-separated list kept as one string. The entries are not in sorted order.
			/// </summary>
			public string ChannelSwitch = "5,7,3";
		/// <summary>
		/// An int, while the three login-notice values after it are floats.
		/// </summary>
		public int LoginNoticeTimeOut = 30000;
		public float LoginNoticeDurationTime = 20;
		public float LoginNoticeSpeed = 100;
		public int LoginNoticeWidth = 700;

        public float PetMaxSpeed;
		public int RenderTextureWidth = 600;
		public int RenderTextureHeight = 600;
		/// <summary>
		/// Together with MaxSkillCDCheckInClient, this gives a min/max pair of 2 and 7. Nothing in
		/// this class keeps the minimum below the maximum.
		/// </summary>
		public float MinSkillCDCheckInClient = 2;
		public float MaxSkillCDCheckInClient = 7;
		/// <summary>
		/// A uint, so a negative value in the XML cannot be read into it.
		/// </summary>
		public uint DeltaTimeInClientCD = 100;
		public float MixLengthWhenSendUserPos = 0.6f;

		public bool SendPhrasePosFlag = true;

	    public ButtonPosType DunButtonPosList;

		public int MaxHeadDynamic = 15;
		public int LevelLimit = 6;
        public int GuideTrackingStopLevel;//导航停止引导的等级。
        public int UseMedicineGuideStopLevel;//玩家使用半自动药品引导停止引导的等级。
        public int MaxTabCount = 4;
        public int MaxItemCount = 12;//技能栏可用数量
        public int EntryDungeonNeedNum = 4;
        public List<XiuXianIcon> XiuXianIcons;
        public bool VipRemoveIMCD;
        public float CloseNPCDialogDistance;
        public int SkyFightTotalTimes = 100;//每天的天空协议挑战次数
        public bool IsDirectGotoArena = true;
        public List<int> BattleMap;
        public bool SaveTokenString;
        public bool IsOpenGoToRevengePoint;   //是否打开复仇的传送按钮
		public List<int> VoiceChannels;
        public int XiuxianCDLimit = 3600;//任务须知，修仙大于1小时点不开

        public bool SoulStageUpOpenRedDot;
		public bool BanBaiduPush;

        public bool EnableChangeCurtState;
        public bool EnableCheckHeadSlot;
        /// <summary>
        /// CameraPram is declared below in this file. It is null if the XML has no element for it.
        /// </summary>
        public CameraPram CameraPramList;
        public int PetBeAttackHateValueFactor;
        /// <summary>
        /// Created empty at construction. Because XmlSerializer reuses a non-null list, entries
        /// read from XML are added to this instance.
        /// </summary>
        public List<CVIPAddActivityType> VIPAddActivityTypeList = new List<CVIPAddActivityType>();

        /// <summary>
        /// A ushort, so the value must lie between 0 and 65535.
        /// </summary>
        public ushort SkyFightMapID = 1027;

        public string BuffsNeedToShow = string.Empty;
		//是否强制请离副本
        public int IsExecuteLeaveDungeon = 1; 
		//玩家攻击间隔>=5秒时，判定玩家不再攻击该怪物
		public float AttackTimeLimit = 5;

		public string PVPRankReward = "reward_pvp.rank_reward";
		//打开复仇页面的传送消耗物品
		public string LeaveWildCost = "020001015.sitem";
        //是否统计玩家宠物升级的EXP，默认是统计玩家（false）
        public bool mCountPetExp;

		public string KakaoCommunitate = "http://cafe.naver.com/gamecommunity";

		/// <summary>
		/// The currency and item sheet names from here to CURIMMHorItem are separate fields.
		/// Several of them repeat values used later by CoinMoney, UnBoundYuanbao, BoundYuanbao,
		/// ZhenQiSheetName, HornSheetName and SSGold, so changing one leaves the matching ones
		/// unchanged.
		/// </summary>
		public string CURUnLockSingleEnchantItem = "s_xl_101.sitem";
		public string CURLockSingleEnchantItem = "s_xl_201.sitem";
		public string CURTianYunStoneItem = "g_nr_001.sitem";
		public string CURHONORITEM = "700001004.sitem";
		public string CURExpItem = "700001002.sitem";
		public string CURZhenqiItem = "700001008.sitem";
		public string CURUBoundMoneyItem = "700001009.sitem";
		public string CURBoundYuanBaoItem = "700001011.sitem";
        public string CURUBoundYuanBaoItem = "700001010.sitem";
		public string CURLingQiItem = "lingqi.sitem";
		/// <summary>
		/// The text undefine is an ordinary non-empty string, so null or empty checks do not catch
		/// it.
		/// </summary>
		public string CURIMUCapitalItem = "undefine";
		public string CURIMMHorItem = "undefine";
		public string successAudio = "m_success";
		public string failedAudio = "m_error";
		public string CreatePlayerDestoryAudio = "choose_show";
		public int VoiceFunVipLevel = 3;
		public int SrvUiSize = 27;
		public int OnePageSize = 9;
		public int RowSize = 3;
		public float OneButtonX = 240;
		public bool IsCheckCutsceneStatus = true;

		public int OneEnergyTime = 3000;

		/// <summary>
		/// One comma-separated string of quest ids with no spaces. Any parsing done on it has to
		/// split on commas.
		/// </summary>
		public string ExceptionQuestId = "1000090,1000093,1000096,1000102,1000105,1000108,1000111,1000114,1000117,1000121,1000123,1000126,1000136,1000139,1000145,1000148,1000151,1000157,1000163,1000166,1000169,1000172,1000175,1000178,1000181,1000184,1000187,1000196,1000199,1000203,1000210,1000217,1000221,1000225,1000229,1000233,1000240,1000244";
		public float DistanceForce = 6f;
		/// <summary>
		/// 12f * 12f is computed once at compile time, so the stored value is 144, the square of
		/// 12, not 12 itself.
		/// </summary>
		public float CannotAutoTalkNpcDis = 12f * 12f;

		public string BuildTable = "building.group_all_buildings";

		public int MaxBuildLevel = 10;

		/// <summary>
		/// The default is three space characters, not an empty string.
		/// </summary>
		public string BuildSpaces = "   ";

		public string TimeZero = "00:00:00";

		public int GroupSkillCloneControls = 10;

		public uint LoveTreeRewardItmCount = 3u;
		// sitem standard sheet name
		public String LoveTreeExpStr = "virtualexp_01.sitem";
		public String LoveTreeMoneyStr = "money.sitem";
		public String LoveTreeZhengqiStr = "zhenqi.sitem";
		public int MaxGroupLevel = 10;
		public string MeetDungeonName = "meet.dungeon";
		public uint MaxAttendTimes = 1;

		/// <summary>
		/// YellowPercent 50 and RedPercent 30 are plain ints. Nothing here limits them to 0–100.
		/// </summary>
		public int YellowPercent = 50;
		public int RedPercent = 30;


		public int NewServerOpenDyas = 14;

		public uint MaxFashionQuality = 10u;

		// IM
		public int RecvMsgCount = 2;
		public int RecvMsgCountNew = 20;
        public bool mIsShowCallFrienMsg = true;
		public float ShowDistance = 6f;
		public int MonsterForce = 4;
		// sitem_standard table name
        public int MeleeSummaryTime = 3;
        public int mPetLevelUpperLimit = 10;
		/// <summary>
		/// Table names in this block take the form of two dot-separated parts. The whole string is
		/// stored as given.
		/// </summary>
		public String VitemTableSheet = "vitem_table.vitem_table";
		public String VipLimitSheet = "vip_limit.vip_limit_table";
		public String AddPropCountSheet = "item_additional_property_count_table.item_additional_property_count_table";
		public String AddPropNameSheet = "item_additional_property_list.item_addtional_property_dfnlist";
        public int AddFashionLevelMention = 1;
        public int FashionPropertySwap = 1;
		public int RuneOpenLevel = 20;
		public string CombineListName = "exchange.combine_list";
		public string CombineList2Name = "exchange2.combine_list2";
		public string XiuxianAdvanceSheetName = "xiuxianAdvance.xiuxianadvande";
		public string XiuxianInfoSheetName = "xiuxianInfo.xiuxianinfo";
		public string XiuxianLeveReqSheetName = "xiuxian_level_request.xiuxian_level_request";
		public string XiuxianSkillTreeSheetName = "xiuxian_skill_tree.xiuxian_skill_tree";
		public string ShilianRushSheetName = "tz_rush_001.tz_rush";

		/// <summary>
		/// A panel name and a number joined by a colon. JoinActivity below uses the same colon form
		/// with five parts.
		/// </summary>
		public string PayAwardPanel = "PAw_Award:3";
		public int CartoonMapId = 20000;


        public string VipRewardPanel = "PPA_PayAward";

        public string VipRewardTab = "SelectVipTab";

        public int AdvanceFashionSlodId = 2;
        public int RuneLotteryMessageShowNum = 3;
        public string NiuerRunSheet = "5niuerrun.activity";
        public string MysteryShopSheet = "5shenmishangdian.activity";
        public string PetShowItemSheet1 = "f_sp_001_03.sitem";
        public string PetShowItemSheet2 = "f_jh_001_01.sitem";
        public string PetShowItemSheet3 = "f_jh_002_01.sitem";
        public string PetShowItemSheet4 = "f_jh_003_01.sitem";
        public string PetCallPetListSheet = "duihuan.call_pet_list";
        public string PetExchangeListSheet = "pet.exchange_list";
        public string MagicExchangeListSheet = "magicweapon.exchange_list";
        public string PetExpItemSheet = "test_1_magicweaponexp.sitem";
        public string LegacyCostSheet = "legacy.legacy_cost";
        public string DungeonInspireSheet = "dungeon.inspire_list";
        public string FashionExchangeListSheet = "fashion.exchange_list";

        public string ActivityShowExpSheetName = "act26.activity_entry";
        public string ActivityShowExpItemSheetName = "010003005.sitem";
        public string ActivityShowExpDouble = "2";
        /// <summary>
        /// Defaults to 10 like ItemSellFactor, but is a different field.
        /// </summary>
        public float SellFactor = 10f;//出售装备比例因子

        public string StableJewelType = "8";
        public float ShakeRedPointAndroid = 0.1f;
        public float ShakeRedPointIos = 0.1f;
        public string SummonStoneSheet = "e_xc_003_01.sitem";
        public int FashionAdvanceOpenLvl = 40;
        public string FBInviteUrl = "http://invite.example";
        public float FindDistance = 10000.0f;
        public float AttackDistance = 1.5f;
        public int SkillUseTime = 330;
        public float TemporaryOperateTime = 1.5f;
        public string BattleShop = "shopbattle";

        public string FiltrateShop = "shopfashionexchange,shopfriendpoint,runeexchange";

        public float PlayAdvanceFxTime = 1.9f;

        public int KindsOfXiuXian = 16;
        /// <summary>
        /// 60.0f * 10 evaluates to 600.
        /// </summary>
        public float IMBattleTime = 60.0f * 10;
        public string BattleScoreEffectsName = "BattleScoreEffects";
        public int RewardNumber = 2;
        public int DefaultMusicVolume = 20;
        public int DefaultAudioVolume = 50;
        public float DefaultStayTime = 1.0f;
        public bool IfKeepAutoBattle = true;
        public bool UseRemoteChargeConfig = true;
        public string LimitChargeServerList = string.Empty;
        public bool ReadLangUILanguage = true;
        public float RuneLotteryDelTime = 1.0f;
        public string LoterryOneAudio = "u_jianwen_01";
        public string LoterryTenAudio = "u_jianwen_02";
        /// <summary>
        /// 5 * 60 * 1000 is folded to 300000 at compile time and fits easily in the uint.
        /// </summary>
        public uint PauseTimeOut = 5 * 60 * 1000;
        public bool UseNewBuffIcon = true;

        public float ToolTipPosX = -1000.0f;

        public string HeaddressGoods = "headdress";

        public string FashionGoods = "fashion";
        public string JoinActivity = "PAT_Activity:3:0:0:1";
        public string GoTask = "PTa_Task";
        public string GoRush = "PDS_DungeonInformation";
        public bool EnableReConnect = true;
        public bool LoginHideAllActiveUI = true;
        public string SuperFlowerTab = "flower";
        public float AutoClickCardTime = 3.0f;
        public float WinLeaveDungeonTime = 10.0f;
        public float FailLeaveDungeonTime = 5.0f;
        public float ChatItemInterval = 40.0f;
        public uint LYSYActivityID = 3250;
        public float RewardTipsShowTime = 2.0f;
        /// <summary>
        /// A composite format string with placeholders {0} to {4}. string.Format with it needs at
        /// least five arguments, or it throws FormatException.
        /// </summary>
        public string RewardTipsLabelStyle = "<I=1,30,30>#{0}:{1}</I> {2} {3} {4}";
        public int MaxRewardTipsCount = 5;
        public float RewardTipsReplayTime = 0.5f;
        public float DefaultPlayerUseMedicineHPPercent = 0.5f;

        public float DefaultPlayerUseMedicineMPPercent = 0.2f;

        public float DefaultPetUseMedicineHPPercent = 0.3f;
        public float AutoBattleMinDis = 1.0f;
        /// <summary>
        /// A byte, so the limit cannot exceed 255.
        /// </summary>
        public byte ShiLianLimit = 80;
        public int BattleLimit = 400000;
        public int AssetPF = 2;
        public int VitalizeBallCount = 27;
        public int DungeonRewardCost = 10;
        public string TeleportDuJieDungeon = "teleport_dujiefuben.creature";
        public string TeleportJuQingDungeon = "teleport_juqingfuben.creature";
        public string TeleportTanBaoDungeon = "teleport_tanbaofuben.creature";
        public string TeleportYeWaiDungeon = "teleport_yewaiqvyu.creature";
        public string TeleportYeWaiDungeon1 = "teleport_yewaiqvyu_1.creature";
        public string TeleportYeWaiDungeon2 = "teleport_yewaiqvyu_2.creature";
        public string TeleportBaoShiDungeon = "teleport_baoshifuben.creature";
        public string TeleportJingYanDungeon = "teleport_jingyanfuben.creature";
        public string TeleportTongQianDungeon = "teleport_tongqianfuben.creature";
        public string TeleportZhenQiDungeon = "teleport_zhenqifuben.creature";

        public float MinePetPosX = -0.5f;

        public float MinePetPosY = 1.2f;

        public float MinePetPosZ = -0.5f;
        public float HarvestDistance = 1.0f;
        public int DefaultNameLength = 5;
        public float DefoultSpeed = 4.5f;
        public string NameSpriteSword = "2.0_bg_fj1";
        public string NameSpriteStaff = "2.0_bg_fz1";
        public string NameSpritePestle = "2.0_bg_xmc1";
        public string NameSpriteBow = "2.0_bg_gj1";
        public string NameSpriteClothes = "2.0_bg_ylc";
        public string NameSpritePet = "2.0_bg_z1";
        public string NameSpriteBox = "2.0_bg_bx";
        public string NameNPCFunAtlas = "icon_ui_6";
        public string NameNPCFunSprite = "Quest_007_s";
        public int MailSaveTime = 7;
        public float SendVoiceTime = 0.5f;
        //商店
        public string HornorShopTab = "shopglory";
        public string ImmortalShopTab = "shopimmortal";
        public string VipShopTab = "shopvip";
        public string BlueShopTab = "shopblue";
        public string RedShopTab = "shopred";
        public string TimeShopTab = "shoptime";
        public string FashionShopExchange = "shopfashionexchange";
        public string FriendPointExchange = "shopfriendpoint";
        public string RuneExchange = "runeexchange";
        public string MedicineShopTab = "medicine";
        public int MaxMailNB = 100;
        public int PageMailNB = 10;
        /// <summary>
        /// A comma-separated list of seven sheet names that differ only in the last two digits.
        /// </summary>
        public string PowerMedicineSheet = "g_tl_001_01.sitem,g_tl_001_02.sitem,g_tl_001_03.sitem,g_tl_001_04.sitem,g_tl_001_05.sitem,g_tl_001_06.sitem,g_tl_001_07.sitem";
        public int DungeonGuideLevel = 2;
        public int SpeakInternal = 8;
        public float EquipEnduranceStateTipMax = 0.2f;
        public int PetIdleAnimationPercent = 50;
        public float EquipSuggestionGiftTipTime = 5.0f;
        public bool ShowLoading = true;
        public float AutoBatSqrPickMax = 8.0f;
        public int AutoPickMax = 1;
        public float TartgetTipAutoCloseTime = 3.0f;
        /// <summary>
        /// Uses the bracketed form [id], the same form MustPlayBuffID uses for its six ids further
        /// down.
        /// </summary>
        public string CannotShowKillPlayerPromptMapId = "[6]";
        public float UpdateFrequency = 20f;
        public float WornTime = 60f;
        public float ConnectTimeout = 5.0f;
        public int ChatFaceMax = 5;
        public bool FilterChatFace = true;
        public bool FilterRTextSymbol = true;
        public bool FriendJudgeNew = true;
        public float CollectionPromptDis = 3.5f;
        public float DeadFlagResetInterval = 2.0f;
        public float fCloseUpDis = 7.0f;
        public float fCloseUpHei = 2.5f;
        public string UnBoundYuanbao = "700001010.sitem";
        public string BoundYuanbao = "700001011.sitem";
        public string CoinMoney = "700001009.sitem";
        public string ZhenQiSheetName = "700001008.sitem";
        public string LingQiSheetName = "700001005.sitem";
        public string HornSheetName = "700001004.sitem";
        public bool EnableCheckFreeSize = true;
        /// <summary>
        /// 104857600 equals 100 × 1024 × 1024. It is held in a long, unlike most numeric settings
        /// here.
        /// </summary>
        public long NeedFreeSize = 104857600L;
        public string AutoCollectNpcSheetName = string.Empty;
        public float AutoBattleReSelectTargetDis = 8.0f;
        public bool ShowPetTransformEffectSwitch = false;

        public int InspireTipPrice = 100;
        public float LoadingWaitRateTime = 0.4f;
        public int MountRuneBaseLevel = 1;
        
        public int OpenRefreshColor = 20;
        /// <summary>
        /// Two ids separated by a comma.
        /// </summary>
        public string HideServerID = "153999,215999";
        //仇杀仇恨值系数
        public int UserAttackOtherHateValueFactor = 10;
        // 宠物攻击别人的仇恨值
        public int PetAttackOtherHateValue = 1;
        // 人物被挑战的仇恨系数
        public int UserBeAttackHateValueFactor = 1;

        public int PetShowNumber = 12;

        public float AutoBattleDonotCollectionDis = 12f;
        public bool IsOpenQuestTracking = true;
        public float ReStartCollectTime = 0.5f;

        public float StartCollectTime = 0.5f;
        public float NetWorkStateUpdateTime = 3f;
        public int GemTransformMaxCount = 99;
        public float PetReliveInterval = 2.0f;
        public bool ForceSynOtherPlayerPos = true;
        public string LockDfnEnchantOneName = string.Empty;
        public string UnLockDfnEnchantOneName = string.Empty;
        public string ValueDfnEnchantOneName = string.Empty;
        /// <summary>
        /// A comma-separated pair of values.
        /// </summary>
        public string AffrimNoNoticeConsumeFunctionTypeValue = "21,455";

        //行为自动播放声音
        public bool mIsOpenAutoPlayVoice = true;
        public bool mChickEnjoyFlag = true;
        public int mAddNewPackage = 10;
        /// <summary>
        /// Six ids, each wrapped in brackets and placed one after another with no separator.
        /// </summary>
        public string MustPlayBuffID = "[3001][3801][3802][3803][3804][3805]";

        public int GoogleAchivementLimitLevel = 60;

        public float DialogBtnShowDistance = 4.5f;
        public float DialogBtnShowFlushInterval = 1f;

        public float NewComerFoundationFlushTime = 20f;

        public int KaKaoGrantLevel = 3;
        public int KaKaoGrantOKFlag = 1;

        public float GuideFxVoidRadius = 3f;
        public string WebEventURL = "http://events.example/gameEntrance";
        /// <summary>
        /// Fifty ids from 08000031 to 08000080. Because they are stored as text, the leading zero
        /// stays; parsing to a number would drop it.
        /// </summary>
        public string VipQuestID = "08000031,08000032,08000033,08000034,08000035,08000036,08000037,08000038,08000039,08000040,08000041,08000042,08000043,08000044,08000045,08000046,08000047,08000048,08000049,08000050,08000051,08000052,08000053,08000054,08000055,08000056,08000057,08000058,08000059,08000060,08000061,08000062,08000063,08000064,08000065,08000066,08000067,08000068,08000069,08000070,08000071,08000072,08000073,08000074,08000075,08000076,08000077,08000078,08000079,08000080";
        public string EventKey = "YOUR_EVENT_KEY";
        public float MiniTeamChatViewTime = 5f;
        public float MiniTeamChatLabelX = -108f;
        public float MiniTeamChatLabelY = 21f;
        public float MiniTeamOffsetWidth = 36f;
        public float MiniTeamOffsetHeight = 20f;
        public float MiniTeamChatLabelMaxLine = 2f;
        public string FriendHelpIcon = "haoyou";
        public int SoulStageRedNoticeLevel = 1;
        public bool FixItemDrop = true;
        public bool FixDungeonTrack = true;
        public float RequestInternelProtect = 0.5f;
        public string Web8864APIHost = "http://sdkapi.example";
        public string Web8864UninAPIHost = "http://unionapi.example/mps/common";
        public string Md5KeyGetRoleStateOnGW = "YOUR_ROLE_STATE_KEY";
        public int BindPhoneCodeCD = 300;
        public float DialogCD = 5f;
        public string SSGold = "700001009.sitem";
        public string SSShenWang = "700001015.sitem";
        public string SSBangGong = "700001003.sitem";
        public string SSZiJin = "700001007.sitem";
        public int LoginSceneMusicId = 8888;
        public float AutoBattleReliveTime = 30f;
        public string QCloudBucket = "http://YOUR_BUCKET-YOUR_APPID.image.myqcloud.com/{0}!simple";
        public int AndroidLowDeviceFlag = 1;
        public int IOSLowDeviceFlag = 9;
        /// <summary>
        /// Five dungeon names separated by commas.
        /// </summary>
        public string TuPoDungeon = "436905000.dungeon,436901000.dungeon,436902000.dungeon,436903000.dungeon,436904000.dungeon";
        public int NpcPry = 447400531;
        public int mDurationTime = 3;
        public int mPLYDurationTime = 5;
        public int mShowCallFriendDurationTime = 1;
        public int mShowCallFriendLastDurationTime = 8;

        /// <summary>
        /// XmlSerializer runs this constructor before reading elements, so the four map ids below
        /// are in the list first. Any MustPauseMaps entries in the XML are appended after them
        /// instead of replacing them.
        /// </summary>
        public GameSetting()
        {
            MustPauseMaps = new List<int>();
            MustPauseMaps.Add(771);
            MustPauseMaps.Add(1037);
            MustPauseMaps.Add(1038);
            MustPauseMaps.Add(1039);
        }
	}
    #endregion

    #region GM命令设置
    /// <summary>
    /// Root of the GM command list. Commands is null if the XML has none.
    /// </summary>
    public class GMCommands
    {
        /// <summary>
        /// One GM command definition: its name, send name, send target, client usage text, an
        /// AddEntity flag and a description, all stored as given.
        /// </summary>
        public class GMCommand
        {
            public string CommandName;
            public string SendName;
            public string SendTo;
            public string ClientUseage;
            public bool AddEntity;
            public string Description;
        }

        public List<GMCommand> Commands;
    }
    #endregion

    #region 摄像机
    /// <summary>
    /// Camera settings as a list of Pram entries. Each entry carries its own mPlayerRole int.
    /// </summary>
    public class CameraPram
    {
        /// <summary>
        /// A min, max and current value. Nothing in this class enforces mMin ≤ mCurrent ≤ mMax.
        /// </summary>
        public class LimitedPram
        {
            public float mMin;
            public float mMax;
            public float mCurrent;
        }

        /// <summary>
        /// Field of view defaults to 40 and the two step values to 1 and 2. The distance and height
        /// limits are null unless the XML provides them.
        /// </summary>
        public class Pram
        {
            public int mPlayerRole;
            public LimitedPram mPhoneDistance;
            public LimitedPram mPhoneHeight;
            public float mFieldOfView = 40f;
            public float mPhoneStepDistance = 1f;
            public float mPhoneStepSize = 2f;


        }

        public List<Pram> Prams;
    }
    #endregion
    #region 资源表
    /// <summary>
    /// Default asset names grouped by entity kind. Players are a list of body-and-hair pairs,
    /// weapons are a list, and each other kind is a single DefaultAsset.
    /// </summary>
    public class DefaultResource
    {
        //可玩性别 人物控制 base body
        public List<DefaultPlayerAsset> DefaultPlayer;
        //默认人物武器
        public List<DefaultAsset> DefaultPlayerWeapon;
        //默认NPC
        public DefaultAsset DefaultNPC;
        //默认怪物
        public DefaultAsset DefaultMonster;
        //默认宠物
        public DefaultAsset DefaultPet;
        //默认坐骑
        public DefaultAsset DefaultMount;
        //默认道具
        public DefaultAsset DefaultItem;
        /// <summary>
        /// The only field here with an initializer. The asset fields stay null when absent.
        /// </summary>
        public string ChangeFx = "o_change";
        /// <summary>
        /// One mesh name with a list of material names. DefaultMat is null unless listed in the
        /// XML.
        /// </summary>
        public class DefaultAsset
        {
            public string DefaultMesh;
            public List<string> DefaultMat;

        }

        /// <summary>
        /// Pairs a body asset with a hair asset. Either one may be null.
        /// </summary>
        public class DefaultPlayerAsset
        {
            public DefaultAsset DefaultBody;
            public DefaultAsset DefaultHair;

        }
    }
    #endregion
    #region 排行榜分类

    /// <summary>
    /// A three-level ranking tree: each RankItem holds RankType groups, and each group holds
    /// RankItemInfo entries.
    /// </summary>
    public class RankClassify
    {
        public class RankType
        {
            public string Name = string.Empty;
            public List<RankItemInfo> RankTypeList;
        }
        /// <summary>
        /// Strings default to empty rather than null, so code reading an entry that omits a field
        /// gets an empty string. IsClose is a string flag read by IsItemClose.
        /// </summary>
        public class RankItemInfo
        {
            public int Id;
            public string Name = string.Empty;
            public string IsClose = string.Empty;
            public string TopLabelTitle = string.Empty;
            public string GlobalRankReward = string.Empty;
            public string RankReward = string.Empty;
            public string GlobalTitleReward = string.Empty;
            public string TianMingTitleReward = string.Empty;
            public string XiaoYaoTitleReward = string.Empty;
            public string ZongHengTitleReward = string.Empty;
            /// <summary>
            /// Uses ordinal string equality, so only the exact text 1 returns true. The empty
            /// default, true, or 1 with surrounding spaces all return false.
            /// </summary>
            public bool IsItemClose()
            {
                return IsClose=="1"?true:false;
            }
        }
        public class RankItem
        {
            public string Name = string.Empty;
            public List<RankType> RankClassifyList;
        }


        public List<RankItem> RankItemList;


    }
    #endregion

    #region 帮助文档

    /// <summary>
    /// Help pages grouped by HelpClassify. Each group names a panel and a node and lists
    /// HelpItemInfo entries.
    /// </summary>
    public class HelpContentInfo
    {
        /// <summary>
        /// One help entry with an int id, a title and content. The strings default to empty.
        /// </summary>
        public class HelpItemInfo
        {
            public int Id;
            public string Title = string.Empty;
            public string Content = string.Empty;

        }

        /// <summary>
        /// HelpItemList has no initializer and is null if the group lists no items.
        /// </summary>
        public class HelpClassify
        {
            public string PanelName = string.Empty;
            public string Node = string.Empty;
            public List<HelpItemInfo> HelpItemList;

        }

        public List<HelpClassify> HelpList;
    }

    #endregion
}
