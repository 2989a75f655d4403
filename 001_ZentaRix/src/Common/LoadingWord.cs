namespace Common
{
    /// <summary>
    /// Text shown by the loading window; the name is also the key of the shown string.
    /// </summary>
    public enum LoadingWord
    {
        Loading,
        Connecting,
    }
}
