using System;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// The game's log calls, passed to the engine log.
    /// </summary>
    public static class DebugLog
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }

        /// <summary>
        /// Takes an exception or the text of one.
        /// </summary>
        public static void LogException(object exception)
        {
            Exception ex = exception as Exception;
            if (ex != null)
            {
                Debug.LogException(ex);
            }
            else
            {
                Debug.LogError(exception);
            }
        }
    }
}
