namespace Common
{
    /// <summary>
    /// Which targets the player's attacks go for first.
    /// </summary>
    public enum TAttactTargetType
    {
        AttactPlayers,
        AttactMonster,
    }
}
