namespace Common
{
    /// <summary>
    /// Dungeon group; the region map tabs carry these numbers as their data (Normal 1, Elite 2).
    /// </summary>
    public enum TDungeonGroupType
    {
        Unknow = 0,
        Normal = 1,
        Elite = 2,
        Seek = 3,
    }
}
