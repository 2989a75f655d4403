namespace Common
{
    /// <summary>
    /// Kind of a state hint that the skill select window lists for the player (see StateTipManager).
    /// </summary>
    public enum StateTipType
    {
        NewMail,
        EquipEnduranceFix,
        PetDie,
        Pvp,
        MultiPveActivity,
        BattlefieldActivity,
        GroupBattle,
        CrossGroupBattle,
        GroupBoss,
        ShilianRush,
        NewServer,
        Guidance,
    }
}
