namespace BattleModule
{
    /// <summary>
    /// Shape of a skill's area of effect; read as a number from the battle config (AreaType).
    /// </summary>
    public enum TAreaType
    {
        TAreaType_NONE = 0,
        TAreaType_CIRCLE,
        TAreaType_RECT_L,
        TAreaType_RECT_M,
        TAreaType_RECT_C,
        TAreaType_OTHER,
    }
}
