namespace Common
{
    /// <summary>
    /// Battle property as the client shows it: one value per attack (min and max together).
    /// Values from 2 on are BattlePropertyType values minus 2.
    /// </summary>
    public enum TClienBatProperty
    {
        enPhyAtk = 0,
        enMagAtk = 1,
    }
}
