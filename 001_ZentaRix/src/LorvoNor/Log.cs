namespace LorvoNor
{
    /// <summary>
    /// Log lines of the message handlers, marked with the part of the client they come from.
    /// </summary>
    public static class Log
    {
        public static void ErrorLine(MsgLogTag tag, string text)
        {
            Common.DebugLog.LogError("[" + tag + "] " + text);
        }
    }
}
