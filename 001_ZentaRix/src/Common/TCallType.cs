namespace Common
{
    /// <summary>
    /// Kind of pet summoning; the sheet stores it as its number and the server receives it as
    /// its number. CALL_MAX is one past the last kind.
    /// </summary>
    public enum TCallType
    {
        CALL_TYPE1,
        CALL_MAX,
    }
}
