/*
 * Keeps one persistent object that probes internet access, gates interstitial ads and routes
 * leaderboard and Facebook score submissions. Start claims the static instance, starts a
 * connectivity probe, caps the frame rate and loads the Menu scene. The probe fetches a fixed web
 * page with WWW and records the outcome in isInternet, while isCheckInternetFinish keeps
 * CheckInternet from starting a second probe mid-flight. Submissions go through
 * CheckConnectToRank, which makes its own request and submits the best map from GameState only
 * when that request succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Stores;
using Facebook.Unity;

public class AdMobClass : MonoBehaviour {
    [SerializeField]
    private string leaderBoardID = "YOUR_LEADERBOARD_ID";
    [SerializeField]
    private bool isRankSubmit;
    /// <summary>
    /// Set by the first instance to reach Start; a later copy destroys its own GameObject.
    /// </summary>
    public static AdMobClass instan;
    private bool isBannerJumpingGo;

    private enum typeSubmit
    {
        rankSubmit,
        faceSubmit,
        rankFaceSubmit,
        showLeaderBoard
    }

    public bool setIsBannerJumpingGo
    {   set { isBannerJumpingGo = value; }
    }
    public bool getIsBannerJumpingGo
    {   get { return isBannerJumpingGo; }
    }

    // Use this for initialization
    void Start () {
        if(instan == null)
        {
            instan = this;
        }
        else
        {
            Destroy(gameObject);
        }
        GameData.isSetSelectLevelMap = false;
        // Marked persistent before the Menu scene loads, so the object and its running probe
        // coroutine survive the scene change.
        DontDestroyOnLoad(gameObject);
        StartCoroutine(CheckInternetCoroutine());
        Application.targetFrameRate = 60;
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Both pausing and resuming start a fresh probe, subject to the isCheckInternetFinish guard.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            CheckInternet();
        }
        else
        {
            CheckInternet();
        }
    }

    /// <summary>
    /// Starts true so the first CheckInternet call can run; Start calls the coroutine directly and
    /// so bypasses this check.
    /// </summary>
    private bool isCheckInternetFinish = true;
    public bool isInternet;
    public void CheckInternet()
    {
        if (isCheckInternetFinish)
        {
            StartCoroutine(CheckInternetCoroutine());
        }
    }
    IEnumerator CheckInternetCoroutine()
    {
        isCheckInternetFinish = false;
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if (www.error == null)
        {
            isInternet = true;
        }
        else
        {
            isInternet = false;
        }
        www.Dispose();
        isCheckInternetFinish = true;
    }

    public void SubmitFace()
    {
        StartCoroutine(CheckConnectToRank(typeSubmit.faceSubmit));
    }
    public void SetOffShowPhunBanner()
    {
        PlayerPrefs.SetInt("ShowFull", -1);
    }
    /// <summary>
    /// Reads 1 when the key has never been written; SetOffShowPhunBanner stores -1, after which
    /// ShowFullBanner shows nothing.
    /// </summary>
    public int GetIsShowFullBanner()
    {
        return PlayerPrefs.GetInt("ShowFull", 1);
    }
    public void ShowFullBanner()
    {
        if (GetIsShowFullBanner() == 1)
        {
            OnlineManager.IntertitisalShow();
        }
    }
    public void RankSubmit()
    {
        StartCoroutine(CheckConnectToRank(typeSubmit.rankFaceSubmit));
    }
    public void RankShow()
    {
        StartCoroutine(CheckConnectToRank(typeSubmit.showLeaderBoard));
    }
    /// <summary>
    /// Does not read or update isInternet, so several of these can run at once, each with its own
    /// request.
    /// </summary>
    IEnumerator CheckConnectToRank(typeSubmit type)
    {
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if (www.error == null)
        {
            if(type == typeSubmit.faceSubmit)
            {
                GameState.SetUserScore(GameState.GetMapMax());
                FBManager.instan.SubmitScore();
            }else if(type == typeSubmit.rankFaceSubmit)
            {
                // The Facebook score is sent only when logged in, but the leaderboard submission
                // runs either way.
                if(FB.IsLoggedIn)
                {
                    GameState.SetUserScore(GameState.GetMapMax());
                    FBManager.instan.SubmitScore();
                }
                OnlineManager.RankSubmitScore(leaderBoardID, GameState.GetMapMax());
            }
            else if(type == typeSubmit.showLeaderBoard)
            {
                // Submits before showing so the leaderboard opened next can include the current
                // best map.
                OnlineManager.RankSubmitScore(leaderBoardID, GameState.GetMapMax());
                OnlineManager.RankShow(leaderBoardID);
            }
            else if(type == typeSubmit.rankSubmit)
            {
                OnlineManager.RankSubmitScore(leaderBoardID, GameState.GetMapMax());
            }
        }
        www.Dispose();
    }

}
