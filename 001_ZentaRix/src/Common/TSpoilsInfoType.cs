namespace Common
{
    /// <summary>
    /// The spoils requests, sent as one byte.
    /// </summary>
    public enum TSpoilsInfoType
    {
        TSpoilsInfoType_StartInfo = 0,
    }
}
