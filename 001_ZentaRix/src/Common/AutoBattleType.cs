namespace Common
{
    /// <summary>
    /// How auto battle treats a skill; Normal is the default.
    /// </summary>
    public enum AutoBattleType
    {
        Normal = 0,
    }
}
