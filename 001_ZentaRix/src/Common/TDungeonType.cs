namespace Common
{
    /// <summary>
    /// Kind of dungeon; the dungeon sheet stores it by member name.
    /// </summary>
    public enum TDungeonType
    {
        Unknown,
        Meet,
        LinkDungeon,
        Battlefield,
        IMBattle,
        SPIMBattle,
        WildPvP,
    }
}
