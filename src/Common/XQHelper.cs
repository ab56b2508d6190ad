using System;

namespace Zenvodor.XQuestARPG1.Common
{
    public static class XQHelper
    {
        /// <summary>
        /// Frees the engine's unused assets and collects garbage.
        /// </summary>
        public static void CleanupMemory()
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
