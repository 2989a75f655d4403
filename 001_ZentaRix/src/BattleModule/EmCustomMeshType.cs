namespace BattleModule
{
    /// <summary>
    /// Shape of a skill's pre-warning mesh; read as a number from the battle config.
    /// </summary>
    public enum EmCustomMeshType
    {
        Circle = 0,
        Sector,
        Rectangle,
        Rectangle9Patch,
    }
}
