using System;
using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The game's analytics events.
    /// </summary>
    public static class AnalyticsHelper
    {
        private const string ScenesIssue = "The menu scenes work: About, Act selection, Act complete, Ally hiring";

        public static void LogEvent(string eventName, Dictionary<string, object> parameters) { throw new NotImplementedException(ScenesIssue); }

        public static void LogVideoRewardOffered(string placementId, bool isAvailable) { throw new NotImplementedException(ScenesIssue); }

        public static void LogVideoRewardCompeled(string placementId, string source, string detail, int gold, int arcanes) { throw new NotImplementedException(ScenesIssue); }
    }
}
