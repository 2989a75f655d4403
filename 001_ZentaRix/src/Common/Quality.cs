namespace Common
{
    /// <summary>
    /// Quality of a magic weapon or pet, stored in sheets by member name; White..Sheng are the
    /// item classes White..Sheng plus one.
    /// </summary>
    public enum Quality
    {
        Unknown,
        White,
        Green,
        Blue,
        Purple,
        Orange,
        Shen,
        Sheng,
    }
}
