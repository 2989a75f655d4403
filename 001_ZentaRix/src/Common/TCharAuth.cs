namespace Common
{
    /// <summary>
    /// Display permission flags of a character, one bit each (ShowSthManager).
    /// </summary>
    public enum TCharAuth
    {
        Begin = 0,
        FashionHead,
        FashionWeapon,
        Wing,
    }
}
