namespace BattleModule
{
    /// <summary>
    /// Skill slots of the player. Slots 0 to 4 hold the equipped skills, slot 5 the normal attack,
    /// slot 8 the skills kept in the skill panel without a slot; Init is the first of the battle
    /// pet's skills (SkillManager.OnFlushBattlePetSkillList), where the pet AI looks for them.
    /// </summary>
    public enum EmSkillSlot
    {
        Init = 7,
        Slot0 = 0,
        Skill0 = Slot0,
        Skill1 = 1,
        Skill2 = 2,
        Skill3 = 3,
        Skill4 = 4,
        Slot5 = 5,
        Normal = Slot5,
        PlayerNormalAttack = Slot5,
        MagicWeapon = 6,
        Slot8 = 8,
    }
}
