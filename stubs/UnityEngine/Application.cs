// Stand-in for the Unity engine: facts about the running program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// There is no browser here, so the address is only written to the console.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
        }

        /// <summary>
        /// XQ_PERSISTENT_DATA_PATH when set, else ~/.xquestarpg1; the folder is created on reading.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("XQ_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".xquestarpg1");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
