namespace Common
{
public enum Window
{
    //左侧界面排序
    Character,
    Bag,
    Mission,
    DaZhao,
    Skill,
    BattlePet,
    Consign,
    Friend,
    Help,
    Mall,
    Dungeon,
    Achieve,
    Arena,//挂机
    Daily,//邮件
    Activity,//活动
    //上面是左侧栏，下面是右侧栏
    Zhuling,
    Xilian,
    JianDing,
    FenJie,
    HeCheng,
    JiCheng,
    SkillBegin,
    /// <summary>
    /// XpSkill shares SkillBegin's value; the skill windows run from SkillBegin to SkillEnd
    /// inclusive.
    /// </summary>
    XpSkill = SkillBegin,
    Skill0,
    Skill1,
    Skill2,
    Skill3,
    Skill4,
    SkillEnd = Skill4,
    XianMeng,
    TabRiChang,
    TabCangBao,
    TabDuoRen,
    Jewel,
    MagicWeapon,//Tab标签
    TabChallenge,
    TabWorldBoss,
    Xiuxian,//仙御
    TabFeature,//com福利
    WelFare,
    InitiactiveSkill,//主动
    PassiveSkill,//被动技能
    JueJi,//杰出人才
    DuanZao,//锻造
    TabWeekend,//周末活动
    PetGift,//宠物礼包
    Guaji,//离线挂机
    Recharge,//充值
    TabDeputy,   //转生副本
    //随当面板
    QuestDaily,				//日常任务   
    QuestZhixian,			//支线任务
    QuestActivity,			//活动任务
    QuestCamp,				//阵营任务

    SkyTrail,//通天塔

    XianYuan,//仙坊

    ApplyBtn,//坐骑祭炼功能
    
    DailyActivity,

    Mount,//坐骑升级

    RushMultShow,
    RushMultOpen,

    DungeonEliteBtn,//视疗贵宾

    ShopBegin,
    Shop1 = ShopBegin,
    Shop2,
    Shop3,
    Shop4,
    Shop5,
    Shop6,
    /// <summary>
    /// Shop7 is fixed at 66, so Shop1-Shop6 keep implicit values and the later shops follow from
    /// 66.
    /// </summary>
    Shop7 = 66,
    Shop8,
    Shop9,
    Shop10,
    Shop11,
    Shop12,
    Shop13,
    Shop14,
    Shop15,
    /// <summary>
    /// ShopEnd is fixed at 100, so MeleeBattle and all after it start at 101 whatever is added
    /// above.
    /// </summary>
    ShopEnd = 100,

    //游戏内A界面
    MeleeBattle,
    LinkDungeon,//多个房间的副本
    RankingList,	//QQ平台排行榜
    NewServer,//合服，引导新服（讨魔大作战）
    Festival,//节日活动可关闭（节）
    MultiDungeon,//组队副本
    WildBoss,//军团战
    System,
    GrabGhost,			// 抢鬼
    GuildBoss,			// 幻兽系统
    WolrdBoss,			// 讨伐BOSS
    GuildWar,			// 城战
    GuildGold,			//攻城战
    ShareWeChat,		// 微信
    DirectEntryDungeon, //副本直达
    QuestShiMen,		//师门任务
    IMBattle,				//捞剑英雄榜
    ShakeRedPack,    //摇红包
    Mail,
    QuestBianDaily, //汴京日常任务
    QuestFestival,//节日活动任务

    Fashion, //时装

    WorldLevel, //世界等级

    MountRune, //坐骑符文
    MountAttribute, //坐骑属性

    KakaoCommunicate,//KAKAO通信    

    /// <summary>
    /// WindowCount is one past the last window and must stay below MaxWindowCount, 256.
    /// </summary>
    WindowCount,
    MaxWindowCount = 256, // 导致mallwindow【6】不可用
};
}
