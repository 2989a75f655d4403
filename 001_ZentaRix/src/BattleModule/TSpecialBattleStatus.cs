namespace BattleModule
{
    /// <summary>
    /// Bit flags of a character's special battle status.
    /// </summary>
    public enum TSpecialBattleStatus
    {
        TSpecialBattleStatus_None = 0,
        TSpecialBattleStatus_SafeMap = 1,
        TSpecialBattleStatus_PlayerCannotAttack = 2,
        CannotPK = TSpecialBattleStatus_PlayerCannotAttack,
    }
}
