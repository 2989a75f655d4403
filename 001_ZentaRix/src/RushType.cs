/// <summary>
/// Kind of dungeon sweep sent with MsgDungeon.SendDungeonRush (the battle info panel sends the
/// same numbers): one run, or the given number of runs.
/// </summary>
public enum RushType
{
    RT_SINGLE = 1,
    RT_MORE = 2,
}
