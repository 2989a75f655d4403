namespace Common
{
    /// <summary>
    /// Battle property of a character, numbered as its BATTLEPROPERTY&lt;n&gt; database node and
    /// as item modifiers' type index (0 to 14, MAXBATTLEPROPERTY is their count). UnKnow marks "none".
    /// </summary>
    public enum BattlePropertyType
    {
        UnKnow = -1,
        PhyMin = 0,
        PhyMax = 1,
        MagMin = 2,
        MagMax = 3,
        MAXBATTLEPROPERTY = 15,
        Battle_PHY_ATK_MIN = PhyMin,
        Battle_PHY_ATK_MAX = PhyMax,
        Battle_Mag_ATK_MIN = MagMin,
        Battle_Mag_ATK_MAX = MagMax,
        PhysicalAtkMin = PhyMin,
        PhysicalAtkMax = PhyMax,
        MagicalAtkMin = MagMin,
        MagicalAtkMax = MagMax,
    }
}
