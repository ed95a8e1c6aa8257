/*
 * Thin static wrappers: the "video" ad is shown through Unity Ads, and score submits and
 * leaderboard views go to GoogleServices.instance.
 */
using UnityEngine.Advertisements;

namespace Stores
{
    public static class OnlineManager
    {
        public static void IntertitisalShow()
        {
            Advertisement.Show("video");
        }

        public static void RankSubmitScore(string leaderboardId, int score)
        {
            GoogleServices.instance.ReportScoreWithID(leaderboardId, score);
        }

        public static void RankShow(string leaderboardId)
        {
            GoogleServices.instance.ShowLeaderboardUI(leaderboardId);
        }
    }
}
