namespace T3GameClient
{
    /// <summary>
    /// How a blow landed, as the third parameter of a battle command: normal, critical or parried.
    /// </summary>
    public enum EFightStyle
    {
        Normal = 0,
        Critical,
        Parry,
    }
}
