namespace Common
{
    /// <summary>
    /// The dungeon rush requests, sent as one byte.
    /// </summary>
    public enum TDungeonRushInfoType
    {
        TDungeonRushInfoType_RequirInfo = 0,
        TDungeonRushInfoType_AccessRushInfo = 1,
        TDungeonRushInfoType_AddTask = 2,
        TDungeonRushInfoType_RomoveTask = 3,
        TDungeonRushInfoType_ClearTask = 4,
        TDungeonRushInfoType_StartTask = 5,
        TDungeonRushInfoType_StopTask = 6,
    }
}
