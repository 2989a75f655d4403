namespace Common
{
    /// <summary>
    /// Which targets the player's attacks go for first (the battle interface's tabs set 1 or 2; 0 is either).
    /// </summary>
    public enum TAttactTargetType
    {
        AttactPlayers = 1,
        AttactMonster = 2,
    }
}
