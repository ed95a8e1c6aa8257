/*
 * Signs the player in to Google Play Games and reports scores to or shows its leaderboards through
 * Unity's Social API. Awake keeps the first instance in the static instance and starts a
 * coroutine. The coroutine waits until the device has network reachability, then configures and
 * activates Play Games so Social calls go to it, and authenticates. Leaderboard display and
 * ReportHighScores do nothing while the local user is not authenticated.
 */
using UnityEngine;
using System.Collections;

public class GoogleServices : MonoBehaviour
{
    public string
        HIGHSCORES_LEADERBOARD_ID_ENDLESS = string.Empty,
        HIGHSCORES_LEADERBOARD_ID_CHALLENGE = string.Empty;

    #region singleton
    public static GoogleServices instance = null;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        StartCoroutine(Init());
    }
    IEnumerator Init()
    {
        // Polls every frame and continues only once reachability is no longer NotReachable.
        yield return new WaitWhile(() => Application.internetReachability == NetworkReachability.NotReachable);
        Initialization();
    }
    #endregion singleton

    #region Initialization
    // Use this for initialization
    void Initialization()
    {
        // Skips setting up the platform again when a user is already signed in.
        if (authenticated)
            return;

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

        // Uses the builder's defaults with no extra options.
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.
            Builder().
            Build();

        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

        // Makes Play Games the Social.Active platform, which the authenticated property and the
        // Social calls below rely on.
        GooglePlayGames.PlayGamesPlatform.Activate();

        Authenticate();
    }

    public void Authenticate()
    {
        // authenticate user:
        Social.localUser.Authenticate((bool success) =>
        {
            if (success) { }
            else { }
        });

    }

    bool authenticated
    {
        // Reads the sign-in state live from the active social platform each time it is used.
        get { return Social.Active.localUser.authenticated; }
    }

    void ReportScore(int score, string leaderboardKey)
    {
        Social.ReportScore(score, leaderboardKey, success => { });

    }
    public void ShowLeaderboardUI()
    {
        if (authenticated)
            Social.ShowLeaderboardUI();
    }
    public void ShowLeaderboardUI(string _leaderboardId)
    {
        // Opens one specific leaderboard through the Play Games instance rather than the generic
        // Social list.
        if (authenticated)
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(_leaderboardId);
    }
    public void ReportScoreWithID(string _leaderboardId, int _scoreReport)
    {
        // Unlike the other reporting paths, this one does not check authentication first. A failed
        // report makes the handheld vibrate.
        Social.ReportScore(_scoreReport, _leaderboardId, (bool success) =>
        {
            if (success)
            {
            }
            else
            {
                Handheld.Vibrate();
            }

        });
    }
    #endregion Initialization
    #region Highscores

    public void ReportHighScores(int highScore)
	{
    
        // Always reports to the challenge leaderboard, never the endless one.
        if (authenticated)
            Social.ReportScore(highScore, HIGHSCORES_LEADERBOARD_ID_CHALLENGE, success => { });
        
    }
    #endregion Highscores

}
