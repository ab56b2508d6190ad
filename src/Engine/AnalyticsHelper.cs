/*
 * Each video-reward method puts its values into a named table and hands it to LogEvent, which
 * writes one debug line.
 */
using System.Collections.Generic;
using System.Linq;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The game's analytics events. There is no analytics service: each event and its values are
    /// written to the log.
    /// </summary>
    public static class AnalyticsHelper
    {
        public static void LogEvent(string eventName, Dictionary<string, object> parameters)
        {
            // Each pair prints as Key=Value, joined with ", " in the table's order, so an offer
            // logs as "Placement=p1, IsAvailable=True"; parameters must not be null.
            LogHelper.LogDebug("Analytics: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }

        public static void LogVideoRewardOffered(string placementId, bool isAvailable)
        {
            LogEvent("VideoRewardOffered", new Dictionary<string, object> { { "Placement", placementId }, { "IsAvailable", isAvailable } });
        }

        public static void LogVideoRewardCompeled(string placementId, string source, string detail, int gold, int arcanes)
        {
            // The values log in the order Placement, Source, Detail, Gold, Arcanes; a null detail
            // prints as "Detail=".
            LogEvent("VideoRewardCompleted", new Dictionary<string, object>
            {
                { "Placement", placementId }, { "Source", source }, { "Detail", detail }, { "Gold", gold }, { "Arcanes", arcanes }
            });
        }
    }
}
