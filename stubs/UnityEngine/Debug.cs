// Stand-in for the Unity engine: logging to the console.
using System;

namespace UnityEngine
{
    /// <summary>
    /// All levels print to standard output, marked only by a text prefix.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("Error: " + Text(message));
        }

        private static string Text(object message)
        {
            return message != null ? message.ToString() : "Null";
        }
    }
}
