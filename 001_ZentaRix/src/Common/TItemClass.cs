namespace Common
{
    /// <summary>
    /// Quality class of an item, lowest first; itemClassValue maps White..Sheng to 1..5.
    /// </summary>
    public enum TItemClass
    {
        White,
        Green,
        Blue,
        Purple,
        Orange,
        Shen,
        Sheng,
        yinli,
        UnKnown,
        ICLS_NORMAL = White,
        ICLS_RARE = Blue,
        EIC_1024 = 1024,
    }
}
