namespace Common
{
    /// <summary>
    /// PK standing of a character; TPkValue_None when it has none.
    /// </summary>
    public enum TPkValueType
    {
        TPkValue_None = 0,
    }
}
