/// <summary>
/// 战斗配表类型: the packer (BattleCfgManager) writes it as an int into name.bytes and the game
/// (BattleModule.BattleDataManager) casts it back, so both name the same values; the upper-case
/// names are the reader's names for the same tables.
/// BattleCfgManager.Sort walks SkillUIInfo..PreWarnningInfo by value: every table sorted by ID
/// lies in that range, SkillPhrase (sorted by level and ID) before it.
/// </summary>
public enum BattleCfgType
{
    None = 0,
    SkillPhrase = 1,        //技能 secial_skill.xml
    SkillUIInfo = 2,        //技能图标描述
    SkillLogic = 3,         //技能逻辑 skills/
    FightExpression = 4,    //技能表现
    SpecialEffect = 5,      //特殊效果
    AnimationFxSet = 6,     //特效集
    LearnSkill = 7,         //可学技能 learnskill/
    Buff = 8,               //buffs/
    PetSkillLogic = 9,      //星灵技能 pet_skill_map.xml
    PreWarnningInfo = 10,   //预警

    SKILL_CFG = SkillPhrase,
    SKILL_UI_INFO = SkillUIInfo,
    SKILL_UNIT = SkillLogic,
    SKILL_FX = FightExpression,
    SPECIAL_EFFECT = SpecialEffect,
    ANIMATION_FX = AnimationFxSet,
    SKILL_LEARN = LearnSkill,
    BUFF = Buff,
    PET_SKILL_CFG = PetSkillLogic,
    PRE_WARNNING_UNIT = PreWarnningInfo,

    SkillUnit = SkillLogic,
    BCT_Skill = SkillLogic,
    BCT_SkillUI = SkillUIInfo,
    BCT_SkillInfo = SkillUIInfo,
    BCT_PetSkill = PetSkillLogic,
    BCT_ExpressionData = FightExpression,
    BCT_Anim_FxDesc = SpecialEffect,
    eSpecialEffectCfgType = SpecialEffect,
    BCT_Anim = AnimationFxSet,
    BCT_FX_SET = AnimationFxSet,
    ANIMATION = AnimationFxSet,
    ANIMATIONFX = AnimationFxSet,
    ANIMATION_FX_SET = AnimationFxSet,
    eAnimationFxSetCfgType = AnimationFxSet,
    BUFFDATA = Buff,
    BC_BUFF_DATA = Buff,
    BCT_ExpressionPreWarningData = PreWarnningInfo,
}
