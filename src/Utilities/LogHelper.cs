using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Utilities
{
    /// <summary>
    /// The game's log, written to the engine's console.
    /// </summary>
    public static class LogHelper
    {
        public static void LogDebug(string message)
        {
            Debug.Log(message);
        }

        public static void LogException(Exception ex)
        {
            Debug.LogError(ex);
        }
    }
}
