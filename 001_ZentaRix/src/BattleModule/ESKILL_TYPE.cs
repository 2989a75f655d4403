namespace BattleModule
{
    /// <summary>
    /// Skill slots the user's skills are looked up by (SkillManager.GetSingleSkillLogic), from the
    /// base skill to the seventh.
    /// </summary>
    public enum ESKILL_TYPE
    {
        ST_Base = 0,
        ST_Sept = 7,
    }
}
