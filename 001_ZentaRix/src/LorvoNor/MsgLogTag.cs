namespace LorvoNor
{
    /// <summary>
    /// What part of the client a log line comes from.
    /// </summary>
    public enum MsgLogTag
    {
        NETWORK = 0,
    }
}
