// Stand-in for the ad service: no ad is ever shown; the result is reported at once.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }

    public static class Monetization
    {
        /// <summary>
        /// The result the next Show reports (tests may set another).
        /// </summary>
        public static ShowResult NextResult { get; set; } = ShowResult.Finished;

        public static void Show(string placementId, Action<ShowResult> callback)
        {
            if (callback != null)
            {
                callback(NextResult);
            }
        }
    }
}
