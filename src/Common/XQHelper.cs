using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Common
{
    public static class XQHelper
    {
        /// <summary>
        /// Frees the engine's unused assets and collects garbage.
        /// </summary>
        public static void CleanupMemory()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
}
