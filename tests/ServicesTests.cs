/*
 * Exercises purchases, reward videos, interstitials, leaderboard and Facebook scores, and app
 * launching through platform classes whose public lists and counters record what was sent.
 * Purchases grant nothing until UnityPurchasing.storePays is set, and granted coins are counted up
 * on the TextGcoin mesh over later frames. Video timing and sign-in depend on frames stepped and
 * on Application.internetReachability set by each test.
 */
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests
{
    /// <summary>
    /// Shows the displayed coin total, which lags SaveItem.GetCoin while the count-up runs.
    /// </summary>
    static string CoinText() { return Game.Find<TextMesh>("TextGcoin").text; }

    [Fact]
    public void APaidCoinPackIsGrantedAndCountedUpOnTheCoinText()
    {
        Game.GamePlay();
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyItemGcoin1);
        Assert.Equal(0, SaveItem.GetCoin());

        UnityPurchasing.storePays = true;
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyItemGcoin1);
        Assert.Equal(9000, SaveItem.GetCoin());
        // Thirty frames after the 9000-coin grant the text sits between 1 and 8999 with an
        // EffectGcoin clone present; by ninety frames it reads 9000 and the clone is gone.
        EngineHost.Frames(30);
        Assert.InRange(int.Parse(CoinText()), 1, 8999);
        Assert.NotNull(Game.Find("EffectGcoin(Clone)"));
        EngineHost.Frames(60);
        Assert.Equal("9000", CoinText());
        Assert.Null(Game.Find("EffectGcoin(Clone)"));
        Game.NoErrors();
    }

    [Fact]
    public void UnpaidPurchasesGrantNothingAndPaidOnesGrantEachPackItemsAndNoAds()
    {
        typeBuyGcoin[] packs = { typeBuyGcoin.buyItemGcoin2, typeBuyGcoin.buyItemGcoin4, typeBuyGcoin.buyItemGcoin5,
            typeBuyGcoin.buyItemGcoin6, typeBuyGcoin.buyItemGcoin7, typeBuyGcoin.buyItemGcoin9 };
        Game.GamePlay();
        foreach (typeBuyGcoin pack in packs.Append(typeBuyGcoin.buyItemGcoin8).Append(typeBuyGcoin.buyNoAds))
            InAppSettingGcoin.instan.BuyItemGcoin(pack);
        // Unpaid purchases of every pack leave coins and item1 at 0 and the full-banner flag at 1.
        Assert.Equal((0, 0, 1), (SaveItem.GetCoin(), SaveItem.GetNumberItem(NameItem.item1), AdMobClass.instan.GetIsShowFullBanner()));

        UnityPurchasing.storePays = true;
        // Each paid pack must add exactly its listed amount, measured as a difference so earlier
        // grants do not matter; grants line up index by index with packs.
        int[] grants = { 23000, 28000, 44000, 74000, 110000, 1010000 };
        for (int i = 0; i < packs.Length; i++)
        {
            int before = SaveItem.GetCoin();
            InAppSettingGcoin.instan.BuyItemGcoin(packs[i]);
            Assert.Equal(grants[i], SaveItem.GetCoin() - before);
        }
        Assert.Equal(-1, AdMobClass.instan.GetIsShowFullBanner());
        // After no-ads is bought the flag stays -1, even with the ShowFull pref set to 1 and a
        // second no-ads purchase.
        PlayerPrefs.SetInt("ShowFull", 1);
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyNoAds);
        Assert.Equal(-1, AdMobClass.instan.GetIsShowFullBanner());
        // Pack 8 grants 40 of each of the six items, shown on the Item1 to Item6 meshes.
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyItemGcoin8);
        Assert.All(Enumerable.Range(1, 6), i => Assert.Equal("40", Game.Find<TextMesh>("Item" + i).text));
        Assert.Equal(40, SaveItem.GetNumberItem(NameItem.item6));
    }

    [Fact]
    public void RestoreAsksTheStoreOnlyOnApplePlatforms()
    {
        Game.Boot();
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.restore);
        // Restore is not sent on the default platform but is sent once on the iPhone player, and
        // grants no coins.
        Assert.Equal(0, UnityPurchasing.restores);
        Application.platform = RuntimePlatform.IPhonePlayer;
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.restore);
        Assert.Equal(1, UnityPurchasing.restores);
        Assert.Equal(0, SaveItem.GetCoin());
    }

    [Fact]
    public void AFinishedVideoGivesFreeCoinsOnceItsTimerAllows()
    {
        Game.GamePlay();
        // The free-coin video is refused before 68 seconds of frames; then one finished rewarded
        // video gives 600 coins with xGcoin at 2, and an immediate second request shows nothing.
        GameData.xGcoin = 2;
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyFree);
        Assert.Empty(Advertisement.shown);
        EngineHost.Frames(68 * 60);
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyFree);
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
        Assert.Equal(600, SaveItem.GetCoin());
        EngineHost.Frames(70);
        Assert.Equal("600", CoinText());
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyFree);
        Assert.Single(Advertisement.shown);
        Game.NoErrors();
    }

    [Fact]
    public void NoVideoFor68SecondsAfterStartNorFor86AfterAFinishedOneAndASkippedOneGivesNothing()
    {
        Game.Boot();
        AdColonyControllerB ads = AdColonyControllerB.instan;
        // At 67 seconds the instance check is still false while the static gift check already
        // passes; the instance check turns true at 68.
        EngineHost.Frames(67 * 60);
        Assert.False(ads.IsLoadVideoAdcolony());
        Assert.True(AdColonyControllerB.IsLoadVideoAdcolonyForGiftStatic());
        EngineHost.Frames(60);
        Assert.True(ads.IsLoadVideoAdcolony());

        int calls = 0;
        // A skipped video skips the callback and keeps videos available; a finished one runs the
        // callback once and blocks videos for 86 seconds, still false at 85.
        Advertisement.result = ShowResult.Skipped;
        ads.ShowAdColony(() => calls++);
        Assert.Equal(0, calls);
        Assert.True(ads.IsLoadVideoAdcolony());
        Advertisement.result = ShowResult.Finished;
        ads.ShowAdColony(() => calls++);
        Assert.Equal(1, calls);
        EngineHost.Frames(85 * 60);
        Assert.False(ads.IsLoadVideoAdcolony());
        EngineHost.Frames(60);
        Assert.True(ads.IsLoadVideoAdcolony());
    }

    [Fact]
    public void InterstitialShowsUnlessNoAdsWasBought()
    {
        Game.GamePlay();
        AdMobClass.instan.ShowFullBanner();
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        UnityPurchasing.storePays = true;
        InAppSettingGcoin.instan.BuyItemGcoin(typeBuyGcoin.buyNoAds);
        AdMobClass.instan.ShowFullBanner();
        Assert.Single(Advertisement.shown);
    }

    [Fact]
    public void ScoresGoToTheLeaderboardAndFacebookAndPlayGamesSignsInOnceOnline()
    {
        Game.Boot(() =>
        {
            PlayerPrefs.SetInt("MapMax", 4);
            // Booting offline leaves the player unsigned and RankSubmit creates no
            // PlayGamesPlatform instance; going online signs in within one frame.
            Application.internetReachability = NetworkReachability.NotReachable;
        });
        Assert.False(Social.localUser.authenticated);
        AdMobClass.instan.RankSubmit();
        EngineHost.Frames(2);
        Assert.Null(PlayGamesPlatform.Instance);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        EngineHost.Frame();
        Assert.True(Social.localUser.authenticated);
        string board = (string)Game.Get(AdMobClass.instan, "leaderBoardID");
        AdMobClass.instan.RankSubmit();
        AdMobClass.instan.RankShow();
        EngineHost.Frame();
        Assert.Equal(4, PlayGamesPlatform.Instance.scores[board]);
        Assert.Equal(board, PlayGamesPlatform.Instance.leaderboardShown);
        Assert.Empty(FB.requests);

        // Once logged in, RankSubmit and SubmitFace each post MapMax 4 as the score.
        FB.IsLoggedIn = true;
        AdMobClass.instan.RankSubmit();
        AdMobClass.instan.SubmitFace();
        EngineHost.Frame();
        Assert.Equal(new[] { "POST /me/scores score=4", "POST /me/scores score=4" }, FB.requests);
        Game.NoErrors();
    }

    [Fact]
    public void AFailedScoreReportVibrates()
    {
        Game.Boot(() => Application.internetReachability = NetworkReachability.NotReachable);
        // A score report made while offline vibrates once.
        GoogleServices.instance.ReportScoreWithID("board", 3);
        Assert.Equal(1, Handheld.vibrations);
    }

    [Fact]
    public void AnInstalledAppIsLaunchedAndAMissingOneSendsToItsPage()
    {
        Game.Reset();
        // The installed package is launched; the missing one opens its given URL instead.
        AndroidJavaObject.installedPackages.Add("com.example.other");
        CallAnotherApp.OpenApp("com.example.other", "https://example.com/other");
        CallAnotherApp.OpenApp("com.example.missing", "https://example.com/missing");
        Assert.Equal(new[] { "com.example.other" }, AndroidJavaObject.launched);
        Assert.Equal(new[] { "https://example.com/missing" }, Application.openedURLs);
    }
}
