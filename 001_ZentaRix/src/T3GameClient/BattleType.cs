namespace T3GameClient
{
    /// <summary>
    /// Auto battle target search: none, within a range, or over the whole map; BanBattle when
    /// auto battle is forbidden. Stored as a number in the auto battle settings.
    /// </summary>
    public enum BattleType
    {
        Unknown = 0,
        ScopeBattle,
        EntireMapBattle,
        BanBattle,
        ABM_NULL = Unknown,
    }
}
