/*
 * Shows Unity Ads rewarded videos through one persistent instance, reachable by the static instan.
 * Start registers the first instance, keeps it across scenes, arms the cooldown and initializes
 * the ads SDK with androidGameId. ShowAdColony stores a one-shot callback and plays the
 * "rewardedVideo" placement. HandleShowResult runs that callback and addDele only for a finished
 * video, then re-arms the cooldown. The shared static timeLoadVideo makes IsLoadVideoAdcolony
 * report no video until the cooldown passes, while the gift checks ignore it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdColonyControllerB : MonoBehaviour
{

    public delegate void AddDelegate();

    /// <summary>
    /// Runs on every finished video, before the per-call callback from ShowAdColony.
    /// </summary>
    public AddDelegate addDele;


    #region variables

    /* Place your ads IDs here */
    [SerializeField] private string iosGameId;
    [SerializeField] private string androidGameId;
    [SerializeField] private bool enableTestMode;

    public static AdColonyControllerB instan;

    string gameId;

    /// <summary>
    /// One-shot callback, cleared after a finished video. After a skip or failure it stays stored
    /// until the next ShowAdColony overwrites it.
    /// </summary>
    System.Action actionWhenFinishVideo;

    int addMoneyOrHell;             //1: add money,   2: add block

    #endregion

    #region static value
    /// <summary>
    /// Absolute Time.time value before which IsLoadVideoAdcolony returns false. It is static, so
    /// every instance shares the same cooldown.
    /// </summary>
    static float timeLoadVideo = 100;
    #endregion
    void Start()
    {
        #region variable
        if (instan == null)
        {
            instan = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(this.gameObject);

        // Blocks rewarded-video availability for the first 68 seconds after Start.
        SetTimeLoad(68);

        gameId = androidGameId;
        #endregion
        // An empty id returns before initialization, so the SDK is never started and IsReady calls
        // keep reporting no video.
        if (string.IsNullOrEmpty(gameId))
        {
            return;
        }
        if (Advertisement.isSupported)
        {
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize(gameId, enableTestMode);
            }
        }
    }
    public void ShowAdColony(System.Action _callBack = null)
    {
        // When no video is ready, nothing is shown and the callback is dropped without being
        // called.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            actionWhenFinishVideo = _callBack;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Each finished video pushes the next availability 86 seconds ahead. For example,
                // finishing at Time.time 200 gives 286.
                SetTimeLoad(86);
                if (addDele != null)
                {
                    addDele();
                }
                if (actionWhenFinishVideo!=null)
                {
                    actionWhenFinishVideo();
                    actionWhenFinishVideo = null;
                }
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }
    public void SetTimeLoad(float timeAdd)
    {
        // Stores an absolute deadline rather than a duration. At Time.time 10, SetTimeLoad(68)
        // makes IsLoadVideoAdcolony false until 78.
        timeLoadVideo = Time.time + timeAdd;
    }
    public bool IsLoadVideoAdcolony()
    {
        if (Time.time > timeLoadVideo)
        {
            return Advertisement.IsReady("rewardedVideo");
        }
        return false;
        
    }

    /// <summary>
    /// Returns false when no instance exists yet.
    /// </summary>
    public static bool IsLoadVideoAdcolonyForGiftStatic()
    {
        if (instan != null)
        {
            return instan.IsLoadVideoAdcolonyForGift();
        }
        return false;
    }
    /// <summary>
    /// Checks only SDK readiness and skips the cooldown that IsLoadVideoAdcolony applies.
    /// </summary>
    public  bool IsLoadVideoAdcolonyForGift()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
}
