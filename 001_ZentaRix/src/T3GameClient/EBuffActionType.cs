namespace T3GameClient
{
    /// <summary>
    /// Movement a buff command makes its target do (third parameter): fall down or fly.
    /// </summary>
    public enum EBuffActionType
    {
        HitFall = 1,
        HitFly = 2,
    }
}
