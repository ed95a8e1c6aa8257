/*
 * Drives the Pobup popup and the scene flow through Game.Boot and EngineHost frame stepping, then
 * checks scenes, PlayerPrefs, singleton instances and the mission text. PlayerPrefs such as MapMax
 * and StarN, seeded through the boot callback or set afterwards, decide which mission text and map
 * target come out. Animation events reach SetAnimationNextScene as SendMessage calls, and scene
 * changes are checked after stepping frames.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PopupTests
{
    /// <summary>
    /// Casts the popup's textMission member, read through Game.Get, to Text; these tests call it
    /// only after Game.Boot has set Pobup.instan.
    /// </summary>
    static Text Mission() { return (Text)Game.Get(Pobup.instan, "textMission"); }

    [Fact]
    public void BootBringsUpTheKeptServicesAndPobupThenMenu()
    {
        Game.Boot();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(AdMobClass.instan != null && AdColonyControllerB.instan != null && InAppSettingGcoin.instan != null);
        Assert.True(Purchaser.instan != null && GoogleServices.instance != null && FBManager.instan != null && Pobup.instan != null);
        Assert.NotNull(Game.Find("Maps"));
        Assert.Equal(68f, PlayerPrefs.GetFloat("heartROBOT SOLDIER"));
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        // Loading Boot again must still leave a single Pobup root and a single Services root, so
        // the objects kept across scenes are not duplicated.
        EngineHost.LoadScene("Boot");
        EngineHost.Frames(2);
        Assert.Single(EngineHost.Roots(), g => g.name == "Pobup");
        Assert.Single(EngineHost.Roots(), g => g.name == "Services");
        Game.NoErrors();
    }

    [Fact]
    public void AnimationEventsSwitchThePopupAndLeadToGamePlayOrBackToMenu()
    {
        Game.Boot();
        Game.Find("SetAnimationNextScene").SendMessage("OnPopUp");
        Assert.True(Mission().gameObject.activeSelf);
        Assert.Equal("Please select map 1 for play tutorial.", Mission().text);
        Game.Find("SetAnimationNextScene").SendMessage("OffPopup");
        Assert.False(Mission().gameObject.activeSelf);

        // With isSetSelectLevelMap set, WhenCloseLoadScenePlay keeps the Menu scene; cleared, it
        // passes through SceneLoading for one frame and reaches GamePlay on the next, with the
        // kept singletons still alive.
        GameData.isSetSelectLevelMap = true;
        Game.Find("SetAnimationNextScene").SendMessage("WhenCloseLoadScenePlay");
        EngineHost.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        GameData.isSetSelectLevelMap = false;
        Game.Find("SetAnimationNextScene").SendMessage("WhenCloseLoadScenePlay");
        EngineHost.Frame();
        Assert.Equal("SceneLoading", SceneManager.GetActiveScene().name);
        EngineHost.Frame();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.True(Pobup.instan != null && AdMobClass.instan != null);
        Game.NoErrors();
    }

    [Fact]
    public void MissionPopupShowsTheStartThenTheWinLoseAndStarTexts()
    {
        // With MapMax seeded to 3, the select-map event opens the five-star mission for map 1 and
        // sets the map target to 1.
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 3));
        Game.Find("SetAnimationNextScene").SendMessage("FinishAnimationSelectMap");
        Assert.True(SetAnimationNextScene.instan.isSelectMap);
        Assert.Equal("You need to win 5 stars map 1", Mission().text);
        Assert.Equal(1, GameState.GetMapTarget());

        // A win takes its colour from lis_ColorWin and moves the map target from 1 to 3, the
        // seeded MapMax; a lose uses lis_ColorFail, and a plain 4 brings back the five-star text
        // for map 1.
        Pobup.instan.SetStarMission(Pobup.youWin);
        Pobup.instan.DisplayPobupMission();
        Assert.Contains(Mission().color, (List<Color>)Game.Get(Pobup.instan, "lis_ColorWin"));
        Assert.Equal(3, GameState.GetMapTarget());
        Pobup.instan.SetStarMission(Pobup.youLose);
        Pobup.instan.DisplayPobupMission();
        Assert.Contains(Mission().color, (List<Color>)Game.Get(Pobup.instan, "lis_ColorFail"));
        Pobup.instan.SetStarMission(4);
        Pobup.instan.DisplayPobupMission();
        Assert.Equal("You need to win 5 stars map 1", Mission().text);
    }

    [Fact]
    public void MissionOutsideMenuHidesThePopupAndTheTopMapWithoutStarsAsksForAWin()
    {
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 2));
        // With MapMax 2 and five stars on map 1 the mission asks to win map 2 to unlock map 3;
        // after three stars on map 2 and SetStarMission(2) it asks for five stars on map 2.
        PlayerPrefs.SetInt("Star1", 5);
        Pobup.instan.DisplayPobupMission();
        Assert.Equal("You need to win map 2 to unlock map 3", Mission().text);
        Assert.Equal(2, GameState.GetMapTarget());

        PlayerPrefs.SetInt("Star2", 3);
        Pobup.instan.SetStarMission(2);
        Pobup.instan.DisplayPobupMission();
        Assert.Equal("You need to win 5 stars map 2", Mission().text);
        // Outside the Menu scene the same call hides the mission text.
        EngineHost.LoadScene("SceneLoading");
        Pobup.instan.DisplayPobupMission();
        Assert.False(Mission().gameObject.activeSelf);
    }

    [Fact]
    public void WinningTheTopMapUnlocksTheNextOnceTheStarTotalIsReached()
    {
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 2));
        // Three stars on map 1 with SetAddMap(2) leaves MapMax at 2 and the mission at 1; one more
        // star on map 2 with SetAddMap(1) raises MapMax to 3, marks a win, and two frames later
        // the leaderboard holds 3.
        PlayerPrefs.SetInt("Star1", 3);
        Pobup.instan.SetAddMap(2);
        Assert.Equal(1, Pobup.instan.GetStarMission());
        Assert.Equal(2, GameState.GetMapMax());

        PlayerPrefs.SetInt("Star2", 1);
        Pobup.instan.SetAddMap(1);
        Assert.Equal(3, GameState.GetMapMax());
        Assert.Equal(Pobup.youWin, Pobup.instan.GetStarMission());
        EngineHost.Frames(2);
        Assert.Equal(3, PlayGamesPlatform.Instance.scores[(string)Game.Get(AdMobClass.instan, "leaderBoardID")]);
    }

    [Fact]
    public void ALowerMapWonBeforeTheTopMapLeavesTheMapNotMaxMission()
    {
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 3));
        // Five stars on maps 1 and 2 with MapMax 3 gives mapNotMax, and setting levelGcoin to 2
        // afterwards turns the returned value into -10.
        PlayerPrefs.SetInt("Star1", 5);
        PlayerPrefs.SetInt("Star2", 5);
        Pobup.instan.SetAddMap(1);
        Assert.Equal(Pobup.mapNotMax, Pobup.instan.GetStarMission());
        Assert.Equal(3, GameState.GetMapMax());

        GameData.levelGcoin = 2;
        Assert.Equal(-10, Pobup.instan.GetStarMission());
    }

    [Fact]
    public void InternetPopupFadesOutInRealTimeAndTheMissionTextFlickers()
    {
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 3));
        Text internet = (Text)Game.Get(Pobup.instan, "textInternet");
        Pobup.instan.DisplayPobupInternet();
        Assert.Equal("You need to connect internet.", internet.text);
        // At timeScale 0 the internet text is still opaque after 140 frames and gone, with a
        // transparent backing, after 220, so the fade runs on unscaled time.
        Time.timeScale = 0;
        EngineHost.Frames(140);
        Assert.True(internet.gameObject.activeSelf);
        Assert.Equal(1f, internet.color.a);
        EngineHost.Frames(80);
        Assert.False(internet.gameObject.activeSelf);
        Assert.Equal(0f, ((Image)((GameObject)Game.Get(Pobup.instan, "obj_BackGroundTextInternet")).GetComponent<Image>()).color.a);

        Time.timeScale = 1;
        Pobup.instan.DisplayPobupMission();
        Pobup.instan.FlickerTextMission();
        // Counts visibility toggles from visible until ten toggles or three seconds; the flicker
        // must toggle six times and end visible.
        int changes = 0;
        for (bool was = true; changes < 10 && Time.time < 3; was = Mission().gameObject.activeSelf)
        {
            EngineHost.Frame();
            if (Mission().gameObject.activeSelf != was) changes++;
        }
        Assert.Equal(6, changes);
        Assert.True(Mission().gameObject.activeSelf);
    }
}
