namespace T3GameClient
{
    /// <summary>
    /// Operation a pet (magic weapon) response answers: put on, take off, try or do an advance,
    /// reroll its properties.
    /// </summary>
    public enum TPetOp
    {
        TOp_TakeOn = 0,
        TOp_TakeOff,
        TOp_TryDevelope,
        TOp_Devolope,
        TOp_RandomProtery,
    }
}
