namespace BattleModule
{
    /// <summary>
    /// What a skill expression turns the caster toward; read as a number from the battle config
    /// (DirectType).
    /// </summary>
    public enum ExpressionDirectType
    {
        Target = 0,
        Point,
        MousePos,
    }
}
