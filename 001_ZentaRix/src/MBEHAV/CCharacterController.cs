using UnityEngine;

namespace MBEHAV
{
//行为控制器 *******
public enum EBehaviour{
    /// <summary>
    /// 0 is reserved as unknown, so a zero-initialised value names no real behaviour.
    /// </summary>
    UNKNOWN_BEHAVIOUR = 0, // 0表示未知的/不合法的模式
    IDLE = 1,  
    STUNNED = 2,
    STUN_END = 3,
    LOOT_INIT = 4, //拾取开始
    LOOT_END = 5, //拾取结束
    PROSPECTING = 6, //采矿
    PROSPECTING_END = 7, //采矿结束
    EXTRACTING = 8, //萃取
    EXTRACTING_END = 9, //萃取 结束
    CARE = 10, //录触
    CARE_END = 11, //录触 结束
    HARVESTING = 12, //采药
    HARVESTING_END = 13, //采药结束
    FABER = 14, //炼制
    FABER_END = 15, //炼制结束
    REPAIR = 16, //修理
    REPAIR_END = 17, //修理结束
    REFINE = 18, //炼灵
    REFINE_END = 19, //炼灵结束
    TRAINING = 20, //动作资源列表表中标号
    TRAINING_END = 21, //动作资源列表表中标号

    /// 由此安排技能行为号 ///

    MAGIC_CASTING_BEHAVIOUR_BEGIN = 22, //技能施展开始：这个不能超过动作资源列表表中标号
    /// <summary>
    /// Each range's BEGIN and END alias its first and last member, so range tests are inclusive at
    /// both ends; casting covers 22 to 39.
    /// </summary>
    CAST_OFF= MAGIC_CASTING_BEHAVIOUR_BEGIN, //攻击型技能
    CAST_CUR, //治疗型技能
    CAST_MIX, //辅助型技能
    CAST_ACID, //酸性技能
    CAST_BLIND,//失明
    CAST_COLD, //冰冻
    CAST_ELEC, //电
    CAST_FEAR, //恐惧
    CAST_FIRE, //火
    CAST_HEALHP, //治愈
    CAST_MAD, //疯狂
    CAST_POISON, //毒
    CAST_ROOT, //缠绕
    CAST_ROT, //腐蚀
    CAST_SHOCK, //震荡
    CAST_SLEEP, //沉睡
    CAST_SLOW, //缓慢
    CAST_STUN, //眩晕
    /// <summary>
    /// The next implicit member continues from this alias, so the end-of-cast range starts at 40.
    /// </summary>
    MAGIC_CASTING_BEHAVIOUR_END = CAST_STUN, //技能施展结束：这个之前不能超过动作资源列表表中标号

    //放技能结束
    MAGIC_END_CASTING_BEHAVIOUR_BEGIN,
    /// <summary>
    /// End-of-cast behaviours run 40 to 53, four per spell type in the order fail, fumble, success,
    /// link.
    /// </summary>
    CAST_OFF_FAIL = MAGIC_END_CASTING_BEHAVIOUR_BEGIN, //施展攻击技能失败
    CAST_OFF_FUMBLE, //施展攻击技能出丑
    CAST_OFF_SUCCESS, //施展攻击技能成功
    CAST_OFF_LINK, //施展攻击技能连击
    CAST_CUR_FAIL, //施展治疗技能失败
    CAST_CUR_FUMBLE, //施展治疗技能出丑
    CAST_CUR_SUCCESS, //施展治疗技能成功
    CAST_CUR_LINK, //施展治疗技能连击
    CAST_MIX_FAIL, //施展辅助技能失败
    CAST_MIX_FUMBLE, //施展辅助技能出丑
    CAST_MIX_SUCCESS, //施展辅助技能成功
    CAST_MIX_LINK, //施展辅助技能连击
    CAST_FAIL, //遗留
    CAST_SUCCESS, //遗留
    MAGIC_END_CASTING_BEHAVIOUR_END = CAST_SUCCESS, //放技能结束
    //放技能结束

    //普通攻击在此区间
    COMBAT_BEHAVIOUR_BEGIN,
    /// <summary>
    /// Plain attacks occupy 54 to 57.
    /// </summary>
    DEFAULT_ATTACK = COMBAT_BEHAVIOUR_BEGIN, //默认判断为单手攻击
    POWERFUL_ATTACK, //重击
    AREA_ATTACK, //范围攻击
    RANGE_ATTACK, // 远程攻击
    COMBAT_BEHAVIOUR_END = RANGE_ATTACK,
    //普通攻击在此区间

    CREATURE_ATTACK_BEGIN,
    /// <summary>
    /// Creature attacks occupy 58 and 59.
    /// </summary>
    CREATURE_ATTACK_0 = CREATURE_ATTACK_BEGIN,
    CREATURE_ATTACK_1,
    CREATURE_ATTACK_END = CREATURE_ATTACK_1,

    // 位移技能

    POS_BEGIN,
    /// <summary>
    /// Movement skills occupy 60 to 64, which places EMOTE_BEGIN at 65.
    /// </summary>
    POS_CHARGE = POS_BEGIN,
    POS_TELEPORT,
    POS_PULLPERSON,
    POS_PUSHPERSON,
    POS_TRANSPOSITION,
    POS_END = POS_TRANSPOSITION,

    EMOTE_BEGIN, // = 65
    EMOTE_0 = EMOTE_BEGIN, // 65
    /// <summary>
    /// EMOTE_END is fixed, so adding a member above moves EMOTE_BEGIN up and shrinks the 65 to 215
    /// emote range.
    /// </summary>
    EMOTE_END = 215,

    /// <summary>
    /// One past the last emote, the size needed for a table indexed by behaviour.
    /// </summary>
    NUMBER_OF_BEHAVIOURS = 216,

} // enum EBehaviour


//模式控制器
public enum EMode
{
    /// <summary>
    /// Modes are explicit and contiguous from 0 to 15; NUMBER_OF_MODES is their count.
    /// </summary>
    UNKNOWN_MODE = 0, // 错误的无效模式
    NORMAL = 1,
    COMBAT_FLOAT = 2,
    COMBAT = 3,
	SWIM = 4,
    SIT = 5,
    MOUNT_NORMAL = 6,
	MOUNT_SWIM = 7,
    EAT = 8,
    REST = 9,
    ALERT = 10,
    HUNGRY = 11,
    DEATH = 12,
	SWIM_DEATH = 13,
	SWIMMING = 14,
    COLLECT = 15,
    NUMBER_OF_MODES = 16,
    MODECOUNT = NUMBER_OF_MODES - 1,
} // enum EMode
}
