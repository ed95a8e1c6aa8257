// Stands in for Unity Ads: nothing is shown; each show is recorded and a rewarded video reports its result at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        // A test may choose another result for the rewarded videos.
        public static ShowResult result = ShowResult.Finished;
        public static readonly List<string> shown = new List<string>();

        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        // A test may mark a placement as not ready; with no id, the default placement.
        public static readonly HashSet<string> notReady = new HashSet<string>();
        public static bool IsReady(string placementId = "video") { return isInitialized && !notReady.Contains(placementId); }
        public static void Show(string placementId) { shown.Add(placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            shown.Add(placementId);
            options.resultCallback(result);
        }
    }
}
