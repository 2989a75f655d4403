namespace BattleModule
{
    /// <summary>
    /// Movement a skill expression allows while it plays; read as a number from the battle
    /// config (AllowMoveType, 0 when missing).
    /// </summary>
    public enum EmAllowMoveType
    {
        CannotMove = 0,
        CanAllMoveType,
        OnlyCanNormalMove,
        OnlyCanChargeMove,
        OnlyCanHitBackMove,
        OnlyCanAttackWalkFront,
    }
}
