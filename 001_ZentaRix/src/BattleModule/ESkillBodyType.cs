namespace BattleModule
{
    /// <summary>
    /// Skill users as the int index SkillManager takes (UseSkillMainBody.EUseSkillEntityIndex).
    /// </summary>
    public static class ESkillBodyType
    {
        public const int Esbt_Pet = (int)UseSkillMainBody.EUseSkillEntityIndex.EUSEI_Pet;
    }
}
