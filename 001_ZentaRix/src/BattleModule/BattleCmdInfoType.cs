namespace BattleModule
{
    /// <summary>
    /// How a battle command of an action report is carried out: shown, applied to the logic,
    /// or executed at once.
    /// </summary>
    public enum BattleCmdInfoType
    {
        None = 0,
        Show,
        Logic,
        ExcuteAtOnce,
    }
}
