using System;

namespace Common
{
    /// <summary>
    /// Application-wide log of the session's steps.
    /// </summary>
    public static class T3App
    {
        /// <summary>
        /// Writes one session step to the log, stamped with the local time.
        /// </summary>
        public static void WriteSessionSlog(string text)
        {
            DebugLog.Log(string.Format("[Session {0:HH:mm:ss}] {1}", DateTime.Now, text));
        }
    }
}
