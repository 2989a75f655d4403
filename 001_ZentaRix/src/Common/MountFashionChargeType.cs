namespace Common
{
    /// <summary>
    /// How long a bought mount outfit lasts.
    /// </summary>
    public enum MountFashionChargeType
    {
        SevenDays = 0,
        ThirtyDays,
        Forever,
    }
}
