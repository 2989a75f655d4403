/*
 * Holds the names, folder paths, file suffixes, colours and rich-text snippets that other code
 * reads as fixed keys, and keeps a small alias-to-path table built from some of them. Most members
 * are const strings; the rest are mutable statics whose values are set by field initializers when
 * the type is first used. The static constructor joins PkgRootPath, a subfolder and a suffix
 * around a name and stores each result in PathFinder through RegisterPath, using the name itself
 * as the alias. GetPath reads that shared dictionary back, so an alias resolves only after the
 * type has initialised and only if it was registered; otherwise the lookup yields null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 包名称空间配置可用于加载图集與貼圖等資源
/// </summary>
public class PkgSetting
{
    /// <summary>
    /// Kept apart from PkgSuffix: the static constructor builds its bundle paths with PkgSuffix,
    /// while PkgAllSceneAsset and PkgFileListAsset spell out the shorter .ab ending in their own
    /// literals, so editing this constant changes neither of those two file names.
    /// </summary>
    public const string AssetBundleSimpleSuffix = ".ab";

    /// <summary>
    /// Ending for the game-config bundles registered in the static constructor; for example
    /// NameSheetData becomes Data/game/sheets.assetbundle.
    /// </summary>
    public const string PkgSuffix = ".assetbundle";
    public const string PkgSceneSuffix = ".scene";
    /// <summary>
    /// First segment of every path the static constructor registers. It has no trailing slash,
    /// because the format strings there insert the '/' themselves.
    /// </summary>
    public const string PkgRootPath = "Data";
    public const string PkgConfigSuffix = ".xml";
    /// <summary>
    /// Not used by the path building in this class, which writes '/' literally in its format
    /// strings, so changing this value leaves registered paths untouched.
    /// </summary>
    public const string Separator = "/";
    
    /// <summary>
    /// Unlike the other subfolders this value already contains a slash, so icon paths gain an extra
    /// segment: LoaingAtlasName1 resolves to Data/GUI/Icon/loading3.asset. Its upper-case GUI also
    /// differs from the lower-case gui in Path4UI, and under exact string comparison the two are
    /// different folders.
    /// </summary>
    public const string Path4Icon = "GUI/Icon";
    /// <summary>
    /// Suffix for the UI panel and icon atlas entries in the static constructor, in contrast to
    /// PkgSuffix for the game-config entries.
    /// </summary>
    public const string PkgUISuffix = ".asset";
    public const string PkgScenePath    = "scene";
    public const string Path4UI = "gui";
    public const string Path4GameCfg = "game";

    public const string PkgParticle = "particle";
    public const string PkgAudio = "audio";
    public const string PkgCharacter = "character";
    public const string PkgObject = "object";
    public const string PkgBasic = "basic";
    public const string PkgBlock = "block";
    public const string PkgMat = "mat";
    public const string PkgCinema = "cinema";
    public const string PkgLoading = "loading";
	public const string PkgEmptyScene = "LoadEmpty";
	/// <summary>
	/// These Assets/... values are paths relative to the Unity project root. The file list name
	/// here and PkgDataFolder both have Android written into the text, so as written they name that
	/// platform's files.
	/// </summary>
	public const string PkgClientVersion = "Assets/Arts/version.xml";
	public const string PkgResourceList = "Assets/Arts/FileList_Android.xml";
    public const string PkgDefaultAudioFile = "Assets/3rds/NGUIEX/default_Audio.xml";
	public const string PkgResourceFolder1 = "Assets/Arts";
	public const string PkgResourceFolder2 = "Assets/Scenes";
	public const string PkgResourceFolder3 = "Assets/Audio";
	public const string PkgResourceFolder4 = "Assets/Shaders";
	/// <summary>
	/// Plain identifiers with no separator or extension, unlike the file-path constants around
	/// them; nothing in this class combines them with a path.
	/// </summary>
	public const string PkgResource_FileList = "FileList";
	public const string PkgResource_File = "File";
	public const string PkgResource_FileName = "FileName";
	public const string PkgResource_FilePath = "FilePath";
	public const string PkgResource_FileMD5 = "FileMD5";
	public const string PkgResource_TimeDate = "TimeDate";
    public const string PkgResourceCinemaFolder = "Assets/Arts/cinema/res";
    public const string LabelImageSummonStone = "";
	public const string PkgDataFolder = "DataAndroid";
	public const string PkgStreamingAssets = "StreamingAssets";

    public const string PkgWelcomVideoName = "T3SS.mp4";

    /// <summary>
    /// PkgTimeLineJson repeats the stem of PkgTimeLinePackConfig without its .config extension, but
    /// the two are separate literals and must be renamed together by hand.
    /// </summary>
    public const string PkgTimeLineClassConfig = "TimeLineJsonPath.config";
    public const string PkgTimeLinePackConfig = "TimeLineJson.config";
    public const string PkgTimeLineJson = "TimeLineJson";
    /// <summary>
    /// NGUI中的資源管理
    /// </summary>
    public const string NameSheetItem = "sitem";
    public const string NameSheetBrick = "sbrick";
    public const string NameSheetOther = "other";

    /// <summary>
    /// Shares the stem battlecfg with PkgBattleConfig, but the .json name is a separate literal, so
    /// renaming one does not rename the other.
    /// </summary>
    public const string NameBattleCfg = "battlecfg";
  
    /// <summary>
    /// Short node names, capitalised unlike the snake_case panel names below. NameUIButtonNoIndex
    /// ends in an underscore and forms a complete name only when more text is appended.
    /// </summary>
    public const string NameUIWindow = "Window";
    public const string NameUIIcon = "Icon";
    public const string NameUIBackButton = "BackButton";
    public const string NameUIPlayer = "Player";
    public const string NameUIButtonNoIndex = "Button_";
    
    // Equip Panel
    public const string NameUIEquipBackground = "equip_background_panel";
    public const string NameUIEquipUpgrade = "equip_upgrade_panel";
    public const string NameUIEquipProduce = "equip_produce_panel";
    public const string NameUIEquipIdentify = "equip_identify_panel";
    public const string NameUIEquipBaptize = "equip_baptize_panel";
    public const string NameUIEquipResolve = "equip_resolve_panel";
    public const string NameUIEquipInherit = "equip_inherit_panel";
    public const string NameUIEquipFixPanel = "equip_repair_panel";
    public const string NameUIEquipUpgradeTip = "equip_upgrade_tip_panel";

    //-----------------发懋任务-----------------
    public const string NameUIQuestPanel = "task_panel";
    public const string NameUIPanelNPC = "task_talk_panel";
    public const string NameUIFabaoPanel = "fabao_panel";
    public const string NameUIFabaoColloctPanel = "fabao_collect_panel";
    public const string NameUIMaterial = "choose_material_panel";
    public const string NameUIChangeTalent = "change_talent_panel";
    public const string NameUIUpGradePanel = "fabao_upgrade_panel";
    public const string NameUIResolve = "fabao_resolve_panel";
    public const string NameUIExchange = "exchange_panel";

    //-----------------饮中仙-----------------
    public const string NameUIMainInterface = "main_interface_panel";
    public const string NameUIMenu = "menu_panel";
    public const string NameUIHead = "head_panel";
    public const string NameUITaskTracking = "quest_tracking_panel";
    public const string NameUIRadar = "radar_panel";
    public const string NameUIRocker = "rocker_panel";

    // Battle Scene Panel
    public const string NameUIBattleInterface = "battle_interface_panel";
    public const string NameUISceneNamePanel = "scenes_panel";
    public const string NameUIRecord = "yuyin_send_panel";
    public const string NamePhotograph = "photograph_panel";
    public const string NameUIJewel = "jewel_panel";
    public const string NameUISpeedyBuy = "speedy_buy_panel";

    public const string NameUICompose = "compose_panel";
    public const string NameUINum = "num_panel";
    public const string NameUIQuickComposeGem = "quick_compose_panel";
	
    
    // Package
    public const string NameUIPackagePanel = "package_panel";

    // Role
    public const string NameUIProBgPanel = "property_background_panel";
    public const string NameUIProAttPanel = "property_attribute_panel";
    public const string NameUIProPertyPanel = "property_property_panel";
    public const string NameUIProTitlePanel = "property_title_panel";
    public const string NameUIProSkillPanel = "property_skill_panel";
    public const string NameUIProFashionPanel = "property_fashion_panel";
    public const string NameUIProTalentPanel = "property_talent_panel";
    public const string NameUICommonTipsPanel = "common_tips_panel";
    public const string NameUISkillSelectPanel = "skill_select_panel";
    public const string NameUISelectItems = "item_sell_panel";

    //---------------副本Ui-----------
    public const string NameUIFubenPanel = "fuben_panel";
    public const string NameUIRegionMapPanel = "region_map_panel";
    public const string NameUIBattleInfoPanel = "battle_info_panel";
    /// <summary>
    /// The trailing digit is part of the name, as in arena_summary_panel1; nothing in this class
    /// adds or strips it.
    /// </summary>
    public const string NameUIWipePanel = "wipe_panel1";
    public const string NameUIStarAwardPanel = "star_award_panel";
    public const string NameUIBattleSummaryPanel = "battle_summary_panel";
    public const string NameUIRegionMapListPanel = "region_maplist_panel";
    public const string NameUIPanelDungeonStat = "fuben_statistics_panel";

    public const string NameUISelectChar = "char_select_panel";
    public const string NameUICreatePlayer = "char_create_panel";
    public const string NameUILogin = "login_panel";

    // Prompt Panel
    public const string NameUIHpLowPromptPanel = "hp_low_prompt_panel";

    // Pet Bag Panel
    public const string NameUIPetBackPanel = "pet_background_panel";
    public const string NameUIPetAttributePanel = "pet_attribute_panel";
    public const string NameUIPetTrainPanel = "pet_train_panel";
    public const string NameUIPetSkillPanel = "pet_skill_panel";
    public const string NameUIPetObjectPanel = "pet_object_panel";
    public const string NameUIPetFreeTipPanel = "pet_free_tip_panel";
    public const string NameUIPetRenamePanel = "pet_rename_panel";
    public const string NameUIPetTransSelectPanel = "pet_select_trans_panel";
    public const string NameUIPetBackExPanel = "pet_back_panel";
    public const string NameUIPetGrowPanel = "pet_grow_panel";
    public const string NameUIPetLevelPanel = "pet_level_panel";
    public const string NameUIPetBookPanel = "pet_book_panel";
    public const string NameUIPetLifePanel = "pet_life_panel";
    public const string NameUIPetSkillLearnPanel = "pet_get_skill_panel";
    public const string NameUIPetSkillPickPanel = "pet_pick_skill_panel";
    //------------ Guild Panel-------------------------
    public const string NameUIGuildBackgroundlPanel = "guild_background_panel";
    public const string NameUIGuildControlPanel = "guild_control_panel";
    public const string NameUIGuildDetailPanel = "guild_detail_panel";
    public const string NameUIGuildEstablishPanel = "guild_establish_panel";
    public const string NameUIGuildGeneralPanel = "guild_general_panel";
    public const string NameUIGuildJoinPanel = "guild_join_panel";
    public const string NameUIGuildJournalPanel = "guild_journal_panel";
    public const string NameUIGuildLevelupPanel = "guild_levelup_panel";
    public const string NameUIGuildMemberApplyPanel = "guild_member_apply_panel";
    public const string NameUIGUildMembersControlPanel = "guild_members_control_panel";
    public const string NameUIGuildMembersPanel = "guild_members_panel";
    public const string NameUIGuildPresidentChangePanel = "guild_president_change_panel";
    public const string NameUIGuildRankPanel = "guild_rank_panel";
    public const string NameUIGuildRecruitMembersPanel = "guild_recruit_members_panel";
    public const string NameUIGuildSearchPanel = "guild_search_panel";
    public const string NameUIGuildSetUpPanel = "guild_setup_panel";
    public const string NameUIGuildDonationPanel = "guild_donation_panel";
    public const string NameUIGuildMemberstipsPanel = "guild_members_tips_panel";
    //---------------------------------------------------------------------
    // Guild Panel
    public const string NameUIPlayerMenuPanel = "player_menu_panel";
    public const string NameUIGuildPayPanel = "guild_pay_panel";
    public const string NameUIGuildBuildingPanel = "guild_building_panel";
    public const string NameUIGuildBuildingLevelupPanel = "guild_building_levelup_panel";
    public const string NameUIGuildSkillStudyPanel = "guild_skill_study_panel";
    public const string NameUIGuildSkillResearchPanel = "guild_skill_research_panel";
    public const string NameUIGuildSupplicationPanel = "guild_supplication_panel";
    public const string NameUIGuildChateauPanel = "guild_chateau_panel";
    public const string NameUIGuildDrinkPanel = "guild_drink_panel";
    public const string NameUIGuildBiddingPanel = "bidding_time_panel";
    public const string NameUIGuildBidTipPanel = "bidding_panel";

    public const string NameUIMeleeBattlePanel = "melee_battle_panel";
    public const string NameUIGuildActiveOpenPanel = "guild_active_open_panel";
    public const string NameUIGuildActivityPanel = "guild_activity_panel";
    public const string NameUIXianfuSummaryPanel = "bangpai_summary_panel";
    public const string NameUIGuildSettingPanel = "guild_setting_panel";
    public const string NameUIGuildOtherPanel = "guild_other_panel";

    public const string NameUIInputPanel = "input_panel";
    // Arena Panel
    public const string NameUIArenaPanel = "arena_panel";
    public const string NameUIArenaSummaryPanel = "arena_summary_panel1";

    public const string NameUIPlayerPKPanel = "player_pk_panel";

    // Story Panel
    public const string NameUIStory = "story_panel";
    public const string NameUIStoryLoading = "story_loading_panel";

    //Talk Panel
    public const string NameUITalk = "talk_panel";
    public const string NameUICollect = "collect_panel";
    public const string NameUIUseItemPanel = "use_item_panel";
    public const string NameUIAwardTipsPanel = "award_tips_panel";

    //mount panel
    public const string NameUIMountBasePanel = "mount_panel";
    public const string NameUIMountAttributePanel = "mount_attribute_panel";
    public const string NameUIMountRunesPanel = "mount_runes_panel";
    public const string NameUIMountIllusionPanel = "mount_illusion_panel";
    public const string NameUIMountRunesUpgradePanel = "feijian_fuwen_level_panel";

    //mall panel
    public const string NameUIMallPanel = "mall_panel";
    public const string NameUIStorePanel = "store_panel";
    public const string NameUIStoreBuyPanel = "buy_panel";
    public const string NameUISuperBuyPanel = "mallbuy_panel";
    public const string NameUIMallSellPanel = "mallsell_panel";

    public const string NameUIEquipDungeonPanel = "muti_dungeon_panel";

    // 装备tips面板以及功能tip
    public const string NameUISkillTips = "skill_tips_panel";
    public const string NameUIPanelEquipSuggestion = "equip_suggestion_panel";



    #region 其他UI
    public const string NameUIToolTipEx = "tips_panel";
    public const string NameUIPanelRespawn = "resurrection_panel";
    public const string NameUIPetTipsExPanel = "pet_tips_ex_panel";
    public const string NameUIRuneTipsExPanel = "rune_tips_panel";
    public const string NameUIActivityPanel = "activity_panel";
    public const string NameUIActivityTipPanel = "activity_tips_panel";
    public const string NameUIActivityMulTipPanel = "activity_multips_panel";
    public const string NameUITeamJoinPanel = "team_join_panel";
    public const string NameUITeamInvitePanel = "team_invite_panel";
    public const string NameUITeamApplyPanel = "team_apply_panel";
    public const string NameUITeamMatchPanel = "team_match_panel";
    public const string NameUIBubbleSpeak = "chat_bubble_panel";
    public const string NameUIPanelBulletinboard = "bulletin_board_panel";
    public const string NameUIHeadName = "head_name_panel";
    public const string NameUILoading = "loading_panel";
    public const string NameUIAffirmPanel = "affirm_panel";
    public const string NameUIPanelDropInfo = "equip_message_panel";
    public const string NameUIClimbTower = "pata_panel";
    public const string NameUIClimbTowerSweep = "patasweep_panel";                
    public const string NameUITargetTipPanel = "target_tip_panel";
    public const string NameUINBInput = "input_num_panel";
    public const string NameUINewGuide = "new_guide_panel";
    public const string NameUIPanelFocus = "guide_focus_panel";
    public const string NameUINewFuncGuide = "guide_new_func_panel";
    public const string NameUINpcGuide = "guide_npc_panel";
    public const string NameUIFriendPanel = "friends_panel";
    public const string NameUIFriendTips = "friend_tips_panel";
    public const string NameUIMailPanel = "mail_panel";
    public const string NameUIChatPanel2 = "chat_panel";
    public const string NameUILoadScene = "load_scene_panel";
    public const string NameUIFX = "special_effects_panel";
    public const string NameUIPanelTeam = "team_panel";
    public const string NameUITeamTargetActivePanel = "target_active_panel";
    public const string NameUITeamPalyerInfoPanel = "team_detail_panel";
    public const string NameUIMaterialGuidePanel = "material_guide2_panel";
    public const string NameUIItemShow = "gifts_show_panel";
    public const string NameUIPetSelect = "pet_select_panel";
    public const string NameUIArenaTip = "arena_tips_panel";
    /// <summary>
    /// Not every value follows the *_panel pattern: this one, portrait_menu, hud_promopt,
    /// main_mask, PME_Menu and PHD_HeadInfo do not. A name therefore has to be used exactly as
    /// written and cannot be derived from a stem.
    /// </summary>
    public const string NameUIRewardTips = "pat_awardtips";
    public const string NameUIGuidanceNote = "guidance_note_panel";
    public const string NameUIMeleePanel = "luandou_summary_panel";
    public const string NameUIBattleScoreUp = "strengthen_panel";
    public const string NameUIRankPanel = "rank_panel";
    public const string NameUIRankReward = "rank_award_panel";
    public const string NameUIBossSummaryPanel = "boss_summary_panel";
    public const string NameUIWelfarePanel = "welfare_panel";
    public const string NameUICDKeyPanel = "key_input_panel";
    public const string NameUIServerQuene = "sever_queue_panel";
    public const string NameUIActivity7DaysPanel = "7day_activity_panel";
    public const string NameUIVipBuyPanel = "tili_buy_panel";
    public const string NameUIPayActivity = "top_up_panel";
    public const string NameUIPortraitMenu = "portrait_menu";
    public const string NameUIOffExpPanel = "off_exp_panel";
    public const string NameUIVipAffirmPanel = "vipaffirm_panel";
    public const string NameUINewSystemSettings = "option_panel";
    public const string NameUIStateTip = "hud_promopt";
    public const string NameUiMultiActivity = "multiplayer_panel";
    public const string NameUiJewelSelectPanel = "jewel_select_trans_panel";
    public const string NameUiJewelComposeSelPanel = "jewel_select_panel";
    public const string NameUiItemSelectPanel = "item_select_panel";
    public const string NameUIPlayerBgPanel = "player_background_panel";
    public const string NameUIPlayerAttPanel = "player_attribute_panel";
    public const string NameUIPlayerPetPanel = "player_pet_panel";
    public const string NameUIPlayerJewelPanel = "player_jewel_panel";
    public const string NameUIClickPlayerMenu = "function_menu_panel";
    public const string NameUIChargePanel = "recharge_panel";
    public const string NameUILoudSpeakerPanel = "loudspeaker_panel";
    public const string NameUISkyFightPanel = "pata_message_panel";
    public const string NameUISelfAdaptionTooltip = "tooltips_panel";
    public const string NameUIClock = "clock_panel";
    public const string NameUIExpression = "expression_panel";
    public const string NameUIChangeName = "rename_panel";
    public const string NameUIAccount = "others_account_panel";
    public const string NameUIFashion = "fashion_panel";
    public const string NameUIFashionHide = "fashionhide_panel";
    public const string NameUIXiuZhen = "xiuxian_panel";
    public const string NameUIHelpPanel = "help_panel";
    public const string NameUIBattleCalculatePanel = "war_summary_panel";
    public const string NameUIBattleDungeonPanel = "battle_dungeon_panel";
    public const string NameUIBattlePushPanel = "battle_push_panel";
    public const string NameUIAreaMap = "activity_map_panel";
    public const string NameUIMainMask = "main_mask";
    public const string NameUIAutoBattle = "auto_fight_panel";
    public const string NameUIUserAgreePanel = "user_agreement_panel";
    public const string NameUIChangeBranch = "chanel_panel";
    public const string NameUIMessageBox = "message_box_panel";
    public const string NameUIMiniClientSelect = "microclient_select_panel";
    public const string NameUIMiniClientMain = "microclient_panel";
    public const string NameUIMiniClientDetail = "microclient_download_panel";
    public const string NameUIGoldenBag = "goldbag_panel";
    public const string NameUITeamCtrl = "team_control_panel";
    public const string NameUIAnnouncementExPanel = "service_bulletins_panel";
    public const string NameUIPanelAnnounceNotice = "gm_information_panel";
    public const string NameUIHornInformmationPanel = "horn_information_panel";
    /// <summary>
    /// Mixed-case values. An ordinal comparison, such as the default Dictionary key lookup, treats
    /// PME_Menu and pme_menu as different strings.
    /// </summary>
    public const string NameUITeamMenuPanel = "PME_Menu";
    public const string NameUIHeadInfo = "PHD_HeadInfo";
    public const string NameUIGiftSelect = "gift_select_panel";
    public const string NameUIRedpackAffirmPanel = "redpack_affirm_panel";
    public const string NameUIRedpackRecordPanel = "redpack_record_panel";
    public const string NameUIShakeRedPakPanel = "shake_red_pack_panel";
    public const string NameUIWorldLvPanel = "worldlv_panel";
    public const string NameUIKillPlayerPromptPanel = "combathits_panel";
    public const string NameUIGMPanel = "gm_panel";
    public const string NameUIJubaoXiaRewardBrowsePanel = "jvbaopen_yulan_panel";
    #endregion
    // tags
	public const string NameGameObjectUserAvatar = "UserAvatar";
    /// <summary>
    /// NameUIGray is also registered in the static constructor, as Data/gui/Gray.asset.
    /// NameIconDefaultName and NameAtlasDefaultName hold the same string but are separate
    /// constants, so either can change without the other.
    /// </summary>
    public const string NameUIGray = "Gray";
    public const string NameIconDefaultName = "moren_circle";
    public const string NameAtlasGrayTexture = "GrayTexture_32";
    public const string NameAtlasDefaultName = "moren_circle";

    /// <summary>
    /// Both loading atlas names are registered in the static constructor under the icon folder,
    /// giving Data/GUI/Icon/loading3.asset and Data/GUI/Icon/m002.asset.
    /// </summary>
    public const string LoaingAtlasName1 = "loading3";
    public const string LoaingAtlasName2 = "m002";

    /// <summary>
    /// QualityAtlasName and NameAtlasItemSelected are currently equal strings. Code that needs one
    /// of them should reference that constant so the two can diverge later.
    /// </summary>
    public const string QualityAtlasName = "icon_ui";
    public const string LingXuAtlasName = "lx_1";
    public const string NameAtlasItemSelected = "icon_ui";
    public const string NameFont_Battle_36 = "Battle_36";
    public const string NameFont_Battle_46 = "Battle_46";
    public const string NameFont_ZW_1 = "ZW_1";
    public const string NameFont_ZW_2 = "ZW_2";
    public const string NameFont_ZW_3 = "ZW_3";
   

    #region 碎片貼图
    public const string QualityAtlasNameEx = "ui_icon_1";
    #endregion


    /// <summary>
    /// A mutable static, not const. At the current values, dividing this by UIPanelInterval gives
    /// -1200 / -30 = 40 intervals between zero and this depth.
    /// </summary>
    public static float UIMaxZValue = -1200f;
    /// <summary>
    /// 此参数控制UI层级间隔，小于30可能导致错层，最大左右不超过100左右。
    /// </summary>
    public static float UIPanelInterval = -30f;
    /// <summary>
    /// Equal x and y with z of 1. Unlike UIIconScale, it is written out and not derived from
    /// UIIconSize.
    /// </summary>
    public static Vector3 UIQualityIconScale = new Vector3(86, 86, 1);
    public static Vector2 UIIconSize = new Vector2(50, 50);
    /// <summary>
    /// Built from UIIconSize during type initialisation, giving (50, 50, 1). Static field
    /// initializers run in textual order, so UIIconSize must stay above this line; otherwise it
    /// would still read (0, 0) here. Because Vector3 is a struct, later assignments to UIIconSize
    /// do not update this value.
    /// </summary>
    public static Vector3 UIIconScale = new Vector3(UIIconSize.x, UIIconSize.y, 1);

    #region 贴图名
    /// <summary>
    /// NameSpriteNone and NameSpriteLingXuQualityWhite hold the same string none but are separate
    /// constants.
    /// </summary>
    public const string NameSpriteNone = "none";
    public const string NameSpriteTooltipItemQualityWhite = "pinzhi_hui";
    public const string NameSpriteTooltipItemQualityGreen = "pinzhi_lv";
    public const string NameSpriteTooltipItemQualityBlue = "pinzhi_lan";
    public const string NameSpriteTooltipItemQualityPurple = "pinzhi_zi";
    public const string NameSpriteTooltipItemQualityOrange = "pinzhi_jin";
    public const string NameSpriteRedCover = "bg_red";
    public const string NameSpriteLingXuQualityWhite = "none";
    public const string NameSpriteLingXuQualityGreen = "bg_g";
    public const string NameSpriteLingXuQualityBlue = "bg_b";
    public const string NameSpriteLingXuQualityPurple = "bg_p";
    public const string NameSpriteLingXuQualityOrange = "bg_o";
    public const string NameSpriteLingXuCover = "circle_sel_h";
    public const string NameSpriteLingXuMoveIcon = "circle_sel_p";
    public const string NameSpriteShengli = "shengli";
    public const string NameSpriteShibai = "shibai";
    public const string NameSpritePingju = "pingju";
    public const string NameSpriteItemSelected = "baoguo_xuanzhong";

    /// <summary>
    /// All three attack-skill sprite names are the same literal. They are kept as separate
    /// constants and can diverge.
    /// </summary>
    public const string NameSpriteWuShengAttackSkill = "pugong";
    public const string NameSpriteXianYiAttackSkill = "pugong";
    public const string NameSpriteWuLingAttackSkill = "pugong";
    public const string NameSpritePingGreen = "green1";
    public const string NameSpritePingRed = "red1";
    public const string NameSpritePingYellow = "yellow1";
    public const string NameSpritePlayerAvatar = "playerAvatar";
    public const string NameSpriteComposeHighLight = "bg_neikuang6_p";
    public const string NameSpriteInviteYes = "lingqu";
    public const string NameSpriteInviteNo = "weilingqu";
    public const string NameSpriteGhostLikeAtlas = "title_1";
    public const string NameSpriteGhostLike = "sichaogui";
    public const string MailIcon = "2.0_ui_02";
    public const string MailOpenIcon = "open";
    public const string MailCloseIcon = "close";
    public const string HeadAtalsName = "head_1";
    public const string NameSpriteDunShoulei = "shoulie";
    public const string NameSpriteDunCaiji = "tanbao";
    public const string NameSpriteDunTaofa = "taofa";

    public const string NameSpritePassPoint = "lujing_02";
    public const string NameSpriteNotPassPoint = "lujing_01";
    public const string NameSpriteDungeonDetailBackgroundPic = "label_16";
    public const string NameSpriteDungeonRewardBoxNormal = "button_box_n";
    public const string NameSpriteDungeonRewardBoxOpen = "button_box_p";
    public const string NameSpriteDungeonRewardBoxFrame = "box_move";
    #endregion

    #region 图片字符替换常量
    // 颜色\角色等级替换常量
    public static Color UpGreen = new Color(0f, 0.533333337f, 0.06274509847f);
    public static Color DownRed = new Color(0.9490196f, 0.1490196f, 0.1490196f);
    /// <summary>
    /// Close to DownRed but not equal; the two are independent values.
    /// </summary>
    public static Color LackRed = new Color(0.8784314f, 0.1647059f, 0.1647059f);
    public static Color ClassGreen = new Color(0f, 0.533333337f, 0.06274509847f);
    public static Color ClassBlue = new Color(0, 0.41568628f, 0.8392157f);
    public static Color ClassPurple = new Color(0.7921569f, 0, 0.84313726f);
    public static Color ClassGold = new Color(1, 0.9411765f, 0.019607844f);
    public static Color ClassOrange = new Color(0.8352941f, 0.33333334f, 0);
    public static Color ClassWhite = Color.white;

    public static Color MainText = new Color(0.21568628f, 0.12941177f, 0.039215688f);
    public static Color MainTitle = new Color(0.23529412f, 0, 0.1764706f);

    public static Color BgGreen = new Color(0.8235294f, 1f, 0.90588236f);
    public static Color BgBlue = new Color(0.8235294f, 0.9098039f, 1.0f);
    public static Color BgOrange = new Color(1.0f, 0.8235294f, 0.8235294f);
    public static Color BgPurple = new Color(1f, 0.8235294f, 0.92941177f);
    public static Color BgNormal_1 = new Color(0.8f, 0.78039217f, 0.73333335f);
    public static Color BgNormal = new Color(0.8666667f, 0.84705883f, 0.79607844f);
    public static Color BgSelect = new Color(1, 1, 0.9529412f);
    public static Color BgRed = new Color(1.0f, 0.1764706f, 0.8235294f);
    /// <summary>
    /// Three equal components, so this is a neutral grey.
    /// </summary>
    public static Color BgDisabled = new Color(0.78431374f, 0.78431374f, 0.78431374f);

    public static Color PetClassGreen = new Color(0.019607844f, 1f, 0.43529412f);
    public static Color PetClassBlue = new Color(0.019607844f, 0.827451f, 1f);
    public static Color PetClassPurple = new Color(0.88235295f, 0.41568628f, 1f);
    public static Color PetClassGold = new Color(1f, 0.9411765f, 0.019607844f);
    public static Color PetClassOrange = new Color(1f, 0.54901963f, 0.019607844f);

    public static Color FubenCLabel = new Color(0.77254903f, 0.6509804f, 0.5294118f);
    public static Color FubenSLabel = new Color(1f, 0.9254902f, 0.7254902f);

    //元部件 富文本表情
    public const string LabelImageBattle = "<I=1,137,45>#icon_ui_2:zdl</I>";
    public const string LabelImageDungeonDefBG = "<I=20,200,100>#ui_fuben:u_fuben_00</I>";
    /// <summary>
    /// Yields a complete tag only after string.Format fills {0}: with 5 it gives
    /// &lt;I=1,80,34&gt;#vip:vip5&lt;/I&gt;. The hidden variant below has no placeholder, so
    /// formatting it returns the text unchanged.
    /// </summary>
    public const string LabelImageSSVip = "<I=1,80,34>#vip:vip{0}</I>";
    public const string LabelImageSSVipHide = "<I=1,72,34>#vip:vip</I>";
    public const string LabelImageYouQinDian = "<I=1,30,30>#item_1:xin</I>";
    public const string LabelImageLevel1st = "<I=1,84,32>#icon_ui_1:one</I>";
    public const string LabelImageLevel2nd = "<I=1,84,32>#icon_ui_1:two</I>";
    public const string LabelImageLevel3rd = "<I=1,84,32>#icon_ui_1:three</I>";
    public const string LabelImageXYFP = "<I=1,30,30>#item_12:g_xy_001_s</I>";
    public const string LabelImageXYRed = "<I=1,30,30>#item_12:g_xy_002_s</I>";
    public const string LabelImageXYBlue = "<I=1,30,30>#item_12:xianyun</I>";
    //常用文本 富文本表情
    public const string FontBlodLabel = "[b]{0}[/b]";
    public const string LabelImageVipMember = "<I=1,32,32>#ui_icon_1:yueka</I>";
    /// <summary>
    /// The literal 0 stays in front of the argument: formatting with 3 gives kuang_03, and with 12
    /// gives kuang_012.
    /// </summary>
    public const string LabelImageMaterial = "<I=1,32,28>#icon_ui_2:kuang_0{0}</I>";
    public const string LabelImgQuestCanAcc = "<I=1,60,56>#icon_ui_6:Quest_002_s</I>";
    public const string LabelImgQuestCanNotCommit = "<I=1,60,56>#icon_ui_6:Quest_006_s</I>";
    public const string LabelImgQuestCanCommit = "<I=1,60,56>#icon_ui_6:Quest_005_s</I>";
    public const string LabelImgLine = "<I=1,369,2>#icon_ui_2:line</I>";
    public const string LabelImageZdl = "<I=1,42,42>#icon_ui_2:zhan</I>";
    public const string LabelImageRushTicket = "<I=1,30,30>#2.0_ui_map:saodang</I>";

    //活动副本等级部分
   
    public const string LabelJinYuanBao = "<I=1,34,34>#ui_icon_1:xianyu</I>";
    public const string LabelYinLiang = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
    public const string LabelTongQian = "<I=1,34,34>#ui_icon_1:tongqian</I>";
    public const string LabelTiLi = "<I=1,34,34>#ui_icon_1:tili</I>";
    public const string LabelLingQi = "<I=1,34,34>#ui_icon_1:lingqi</I>";
    public const string LabelImageCampPoint = "<I=1,24,24>#ui_icon_1:lingxing</I>";
    public const string LabelImageYingLiang = "<I=1,34,34>#ui_icon_1:tongqian</I>";
    public const string LabelImageRedJewel = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
    public const string LabelImageBlueJewel = "<I=1,34,34>#ui_icon_1:xianyu</I>";
    public const string LabelImageZhenQi = "<I=1,34,34>#ui_icon_1:zhenqi</I>";
    public const string LabelImageLingQi = "<I=1,34,34>#ui_icon_1:lingqi</I>";
    public const string LabelImageExp = "<I=1,34,34>#ui_icon_1:jingyan</I>";
    public const string LabelImageEnergy = "<I=1,34,34>#ui_icon_1:tili</I>";
    public const string LabelRongyu = "<I=1,34,34>#ui_icon_1:rongyu</I>";
    public const string LabelImagePK = "<I=1,34,34>#ui_icon_1:shengwang</I>";
    public const string LabelImageCapitum = "<I=1,34,34>#ui_icon_1:bangpaizijin</I>";
    public const string LabelImageCapitumPerson = "<I=1,34,34>#ui_icon_1:banggong</I>";
    public const string LabelImageBadge = "<I=1,34,34>#ui_icon_1:gongxun</I>";
    public const string LabelImageHorn = "<I=1,34,34>#ui_icon_1:horn</I>";
    public const string LabelImageStar1 = "<I=1,24,24>#ui_icon_1:xing1</I>";
    public const string LabelImageStar2 = "<I=1,24,24>#ui_icon_1:xing2</I>";
    public const string LabelImageZongHeng = "<I=1,34,34>#ui_icon_1:zhenying1</I>";
    public const string LabelImageXiaoYao = "<I=1,24,24>#ui_icon_1:zhenying2</I>";
    public const string LabelImageTianMing = "<I=1,24,24>#ui_icon_1:zhenying3</I>";

    #endregion

    #region 商店名称
    public const string YuanBaoShopName = "shopblue";
    public const string BangDingShopName = "shopred";
    public const string VIPShopName = "shopvip";
    public const string LimitShopName = "shoptime";
    public const string JiaoYiShopName = "shopjiaoyi";
    public const string NearShopName = "shopzhoubian";
    public const string FashionShopName = "shopfashionexchange";
    
    #endregion
    
    /// <summary>
    /// 背包装备修理道具名称
    /// </summary>
    public static string EquipFixItemName = "700001030.sitem";
    public static string EquipFixBigItemName = "700001031.sitem";
	public const string SymbolDefaultName = "SymbolDefaultName";
    public const string EnergySItem = "energy.sitem";
    public const string RushTicketSItem = "rushticket.sitem";
    public static string QuickGoItemName = "020001015.sitem";
    #region assetbundle match name
    
    /// <summary>
    /// Everything in this region is a public static string, not const, so it can be reassigned at
    /// runtime and readers always see the current value.
    /// </summary>
    public static string PkgName = "Name";

    //场景
    public static string PkgSceneInfo = "SceneInfo";// @prefix, @suffix
    public static string PkgBuildSceneTag = "SceneBuild_Tag";

    public static string PkgPreloadObj = "_PreloadObj_";
    public static string PkgDynamicObj = "DynamicObj";
    public static string PkgMainCamera = "MainCamera";
    public static string PkgGameObject = "GameObject";
    public static string PkgNoActiveGameObject = "NoActiveGameObject";
    public static string PkgDontLoad = "DontLoad";
    public static string PkgMusic = "Music";
    public static string PkgRayObject = "RayObject";
    public static string PkgIgnoreCollider = "Ignore_Collider";
    public static string PkgPath = "Path";
    public static string PkgSize = "Size";

    /// <summary>
    /// 资源放置的路徑
    /// </summary>
    public static string PkgAssetFolder = "Data/Scene/";
    public static string PkgAllSceneAsset = "allconfig.ab";
    public static string PkgFileListAsset = "filelistconf.ab";
    /// <summary>
    /// Begins with a slash and repeats the text of NameUIGray and NameAtlasGrayTexture as literals,
    /// so changing those constants does not update this path.
    /// </summary>
    public static string PkgAtlasGrayTexturePath = "/GUI/UI Root/Gray/GrayTexture_32";

    //message audio
    public static string PkgMsgAudioAssetFolder = "Data/Sound/Msg/";
    public static string PkgMsgAudioResourceFolder = "Assets/Audio/Sound/Msg/";
    #endregion

    #region 语音名称
    /// <summary>
    /// NameLangCN holds lang, the same value as PkgLangDataName. It and the six lang_* names are
    /// registered in the static constructor under Data/game with the .assetbundle suffix; for
    /// example lang_en becomes Data/game/lang_en.assetbundle. NameSystemLang and NameSystemLangCN
    /// are not registered.
    /// </summary>
    public static string NameLangCN = "lang";
    public static string NameSystemLangCN = "systemLang_zh-CN";
    public static string NameSystemLang = "systemLang";
    public static string NameLangEN = "lang_en";
    public static string NameLangWK = "lang_wk";
    public static string NameLangDE = "lang_de";
    public static string NameLangFR = "lang_fr";
    public static string NameLangRU = "lang_ru";
    public static string NameLangES = "lang_es";
    #endregion
	
    #region 编辑器相关
    /// <summary>
    /// 编辑器时用来定位prefab下包含的指定部件
    /// </summary>
    public static string PkgGuiPanelTag = "Tag_GUIPanel";
	public static string PkgGuiRootTag = "Tag_GUIRoot";
	public static string PkgGuiPreloadTag = "Tag_GUIPreload";
	public static string PkgGuiIcon = "Tag_GUIIcon";
    /// <summary>
    /// Upper-case GUI with a trailing slash, while the constructor's UI paths use the lower-case
    /// gui from Path4UI. This class never combines the two.
    /// </summary>
    public static string PkgUIFolder = "Data/GUI/";
	public static string PkgEditorFolder = "Assets/editorconfig/config";
    public static string PkgDataResFolder = "datares";
    /// <summary>
    /// Repeats PkgDataResFolder as a literal prefix, so renaming that folder does not carry through
    /// here.
    /// </summary>
    public static string PkgResConfigFolser = "datares/resconfig";
    /// <summary>
    /// Most .json names here share their stem with a data name in the next region, such as
    /// audio.json and PkgAudioDataName. Each pair is kept as separate literals or constants and
    /// must be kept in step by hand.
    /// </summary>
    public static string PkgBattleConfig = "battlecfg.json";
    public static string PkgUIConfig = "uipanel.json";
    public static string PkgUIIconConfig = "uiicon.json";
    public static string PkgConfigConfigPath = "config.json";
    public static string PkgSheetConfig = "sheets.json";
    public static string PkgLangConfigPath = "lang.json";
    public static string PkgStringCacheConfig = "string.json";
    public static string PkgSystemLangConfig = "systemLang.json";
    public static string PkgBlockConfig = "block.json";
    public static string PkgHeightConfig = "height.json";
    public static string PkgParticleConfigPath = "particle.json";
    public static string PkgCharacterConfig = "character.json";
    public static string PkgAudioConfigPath = "audio.json";
    public static string PkgMusicConfigPath = "music.json";
    public static string PkgCinemaConfigPath = "cinema.json";
    public static string PkgLoadingBgConfigPath = "loading.json";

    #endregion
    #region data名称

    /// <summary>
    /// Copies a const at type initialisation. A const is resolved at compile time, so this field
    /// starts equal to PkgAudio and follows any edit to it on rebuild, but it is itself mutable
    /// afterwards.
    /// </summary>
    public static string PkgAudioDataName = PkgAudio;
    public static string PkgMusicDataName = "music";
    public static string PkgParticleDataName = PkgParticle;
    public static string PkgCharacterDataName = PkgCharacter;
    public static string PkgUIPanelDataName = "uipanel";
    public static string PkgUIIconDataName = "uiicon";
    public static string PkgCinemaDataName = PkgCinema;
    public static string PkgLoadingDataName = PkgLoading;
    public static string PkgBlockDataName = PkgBlock;
    public static string PkgHeightDataName = "height";
    public static string PkgConfigDataName = "config";
    public static string PkgLangDataName = "lang";
    /// <summary>
    /// The same string serves as the PathFinder alias registered in the static constructor for
    /// Data/game/sheets.assetbundle.
    /// </summary>
    public static string NameSheetData = "sheets";
    public static string NameSheetSlot = "visualslot";

    #endregion
    /// <summary>
    /// 场景资源
    /// </summary>
    public static string SceneResMain = "_res";
    public static string SceneResMedium = "_medium";
    public static string SceneResHeight = "_height";

    //路徑管理
    public static Dictionary<string, string> PathFinder = new Dictionary<string, string>();

    // These setups ship within the app, so they're not frequently modified.
    static PkgSetting()
    {
        // The runtime runs this constructor once, after all static field initializers have run,
        // which ensures PathFinder already exists. Each call formats
        // {root}/{folder}/{name}{suffix}; here Data, game, sheets and .assetbundle give
        // Data/game/sheets.assetbundle. If any RegisterPath here throws, for example on a repeated
        // alias, the type fails to initialise and every later access throws
        // TypeInitializationException.
        RegisterPath(NameSheetData, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameSheetData, PkgSetting.PkgSuffix));
        RegisterPath(PkgConfigDataName, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, PkgConfigDataName, PkgSetting.PkgSuffix));
        RegisterPath(NameLangWK, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangWK, PkgSetting.PkgSuffix));
        RegisterPath(NameLangEN, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangEN, PkgSetting.PkgSuffix));
        RegisterPath(NameLangDE, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangDE, PkgSetting.PkgSuffix));
        RegisterPath(NameLangFR, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangFR, PkgSetting.PkgSuffix));
        RegisterPath(NameLangRU, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangRU, PkgSetting.PkgSuffix));
        RegisterPath(NameLangES, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangES, PkgSetting.PkgSuffix));
        RegisterPath(NameLangCN, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4GameCfg, NameLangCN, PkgSetting.PkgSuffix));
        // The UI entries switch to Path4UI and PkgUISuffix, so login_panel becomes
        // Data/gui/login_panel.asset.
        RegisterPath(NameUILogin, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4UI, NameUILogin, PkgSetting.PkgUISuffix));
        RegisterPath(NameUICreatePlayer, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4UI, NameUICreatePlayer, PkgSetting.PkgUISuffix));
        RegisterPath(PkgSetting.NameUIGray, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4UI, PkgSetting.NameUIGray, PkgSetting.PkgUISuffix));
        RegisterPath(LoaingAtlasName1, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4Icon, LoaingAtlasName1, PkgSetting.PkgUISuffix));
        RegisterPath(LoaingAtlasName2, string.Format("{0}/{1}/{2}{3}", PkgSetting.PkgRootPath, Path4Icon, LoaingAtlasName2, PkgSetting.PkgUISuffix));

        
    }

    /// <summary>
    /// Adds one alias through Dictionary.Add. This throws ArgumentException when the alias is
    /// already present and ArgumentNullException when it is null, while a null path is accepted.
    /// Calls made after type initialisation append to the same shared table that GetPath reads.
    /// </summary>
    public static void RegisterPath(string alias, string path)
    {
        PathFinder.Add(alias, path);
    }
    /// <summary>
    /// Example: GetPath("m002") returns Data/GUI/Icon/m002.asset, while an alias that was never
    /// registered returns null.
    /// </summary>
    public static string GetPath(string alias)
    {
        string path;
        // TryGetValue leaves path null when the alias is absent, so a missing alias and one
        // registered with a null path both return null. A null alias makes TryGetValue throw
        // ArgumentNullException.
        PathFinder.TryGetValue(alias, out path);
        return path;
    }
}
