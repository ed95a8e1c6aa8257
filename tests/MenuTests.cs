/*
 * Tests of the Boot and Menu scenes: the map-select swipe, the gift timer and its coin bonus,
 * reminders posted while the app is paused, menu sound, flyers, the info button, small helper
 * scripts and particle effects. Saved times are written before Boot by constructing TimeMobie with
 * a key and date parts, so Menu reads them on its first frame. The gift tests run against the real
 * clock (DateTime.Now), so their ranges leave slack for time passing during a test. Reminders are
 * checked through the notification stub's pending list.
 */
using System;
using System.Text.RegularExpressions;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SelectMapSwipeDragsFlingsStaysInsideItsAnchorsAndEasesBack()
    {
        Game.Boot();
        Transform maps = Game.Find("Maps").transform;
        // A two-unit drag to the left moves the maps about 1.8 units; the 60 frames after release
        // fling them on to between -3 and -2.
        Game.Drag(new Vector3(0, -3), new Vector3(-2, -3), 10);
        Assert.InRange(maps.position.x, -1.85f, -1.75f);
        EngineHost.Frames(60);
        Assert.InRange(maps.position.x, -3f, -2f);

        Game.Hold(0, -3, true);
        for (int i = 1; i <= 20; i++) Game.Hold(-i, -3, true);
        // The pointer has moved 20 units left, but the maps stop at -9.9, past the end anchor of
        // -8, and after release they ease back to -8.
        Assert.Equal(-9.9f, maps.position.x, 3);
        Game.Hold(-20, -3, false);
        EngineHost.Frames(300);
        Assert.Equal(-8f, maps.position.x, 2);
    }

    static TimeMobie Now() { return new TimeMobie(); }

    static void SetTime(string type, DateTime t)
    {
        // A TimeMobie built with a key and date parts is used here only to save that time under
        // the key; the key-only constructor reads it back.
        new TimeMobie(type, t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
    }

    static int SecondsLeft(Gift gift)
    {
        TimeMobie left = gift.GetTimeRemain();
        // Worked example: 1:02:03 remaining gives 3600 + 120 + 3 = 3723 seconds. Days are not
        // counted.
        return left.hour * 3600 + left.minute * 60 + left.second;
    }

    [Fact]
    public void GiftIsClaimedWhenDueThenCountsDownAndRemindsWhilePaused()
    {
        Game.Boot(() =>
        {
            PlayerPrefs.SetInt("MapMax", 2);
            // An event time of now makes the gift claimable at once: its collider is enabled and
            // the note is shown.
            SetTime("str_idTimeSetEvent", DateTime.Now);
        });
        Gift gift = Game.Find<Gift>("Gift");
        Assert.True(gift.GetComponent<BoxCollider>().enabled);
        Assert.True(Game.Find("Note").activeSelf);

        Game.Click(gift.transform.position);
        // Claiming sets the multiplier to 5, and on the next frame the gift shows a countdown to
        // the next gift of at most eight hours.
        Assert.Equal(5, GameData.xGcoin);
        EngineHost.Frame();
        Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d$"), ((TextMesh)Game.Get(gift, "tex_Time")).text);
        Assert.InRange(SecondsLeft(gift), 1, 8 * 3600);

        EngineHost.Pause(true);
        // Pausing posts 11 reminders, the first two days ahead and the last 22 days ahead;
        // resuming cancels them all.
        Assert.Equal(11, NotificationManager.pending.Count);
        Assert.Equal(TimeSpan.FromDays(2), NotificationManager.pending[0].delay);
        Assert.Equal(TimeSpan.FromDays(22), NotificationManager.pending[10].delay);
        EngineHost.Pause(false);
        Assert.Empty(NotificationManager.pending);
    }

    [Fact]
    public void GiftVideoCutsTheWaitButNotUnderTwoHours()
    {
        DateTime now = DateTime.Now;
        Game.Boot(() =>
        {
            PlayerPrefs.SetInt("MapMax", 2);
            new TimeMobie("timeTarget123432", now.Year, now.Month, now.Day, now.Hour + 5, now.Minute, now.Second);
        });
        Gift gift = Game.Find<Gift>("Gift");
        Assert.True(gift.GetComponent<BoxCollider>().enabled);
        int before = SecondsLeft(gift);
        Game.Click(gift.transform.position);
        Assert.Equal(1, GameData.xGcoin);
        // The video cuts at least two hours from a five-hour wait, with a minute of slack for the
        // clock.
        Assert.InRange(SecondsLeft(gift), 0, before - 2 * 3600 + 60);

        // With only one hour left, a cut would go below two hours, so the collider is switched off
        // and DegreaseTimeWait changes the wait by no more than the seconds that pass.
        new TimeMobie("timeTarget123432", now.Year, now.Month, now.Day, now.Hour + 1, now.Minute, now.Second);
        EngineHost.Frame();
        Assert.False(gift.GetComponent<BoxCollider>().enabled);
        before = SecondsLeft(gift);
        gift.DegreaseTimeWait();
        Assert.InRange(SecondsLeft(gift), before - 5, before);
    }

    [Fact]
    public void GiftTargetPastMidnightIsClampedAndALaterDateHidesTheGiftAsAMovedClock()
    {
        Game.Boot(() => PlayerPrefs.SetInt("MapMax", 2));
        Gift gift = Game.Find<Gift>("Gift");
        // A target 25 hours ahead would fall past midnight, so it is clamped to 23:59:59 today.
        gift.NextTimeTarget(25);
        TimeMobie target = new TimeMobie("timeTarget123432");
        Assert.Equal((23, 59, 59, DateTime.Now.Day), (target.hour, target.minute, target.second, target.date));

        // A saved target on a later date is read as a moved clock: the gift hides, the warning
        // popup shows, PlayerHack is saved as 1 and pausing posts no reminders.
        new TimeMobie("timeTarget123432", target.year, target.month, target.date + 1, 1, 0, 0);
        EngineHost.Frame();
        Assert.False(gift.gameObject.activeSelf);
        Assert.True(Game.Find("PobupHack").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerHack"));
        EngineHost.Pause(true);
        Assert.Empty(NotificationManager.pending);
    }

    /// <summary>
    /// Saves an event time shifted by the given function before Boot, then returns the multiplier
    /// that SetXGcoin(5) produces.
    /// </summary>
    static int BonusAfter(Func<DateTime, DateTime> away)
    {
        Game.Boot(() =>
        {
            PlayerPrefs.SetInt("MapMax", 2);
            DateTime t = away(DateTime.Now);
            new TimeMobie("str_idTimeSetEvent", t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        });
        Game.Find<Gift>("Gift").SetXGcoin(5);
        return GameData.xGcoin;
    }

    [Fact]
    public void GiftDoublesAfterTwoDaysAwayInTheSameMonthOrAcrossAMonth()
    {
        // The bonus doubles to 10 once two full days have passed, including across a month or year
        // boundary (-3 days, or 2 days and 1 second), and stays at 5 under two days (2 days less
        // an hour, 1 day).
        Assert.Equal(10, BonusAfter(t => t.AddDays(-3)));
        Assert.Equal(10, BonusAfter(t => t.AddDays(-2).AddSeconds(-1)));
        Assert.Equal(5, BonusAfter(t => t.AddDays(-2).AddHours(1)));
        Assert.Equal(5, BonusAfter(t => t.AddDays(-1)));
        Assert.Equal(10, BonusAfter(t => t.AddMonths(-1).AddDays(1)));
        Assert.Equal(10, BonusAfter(t => t.AddYears(-1).AddMonths(1)));
    }

    [Fact]
    public void SoundPlaysARandomTrackKeepsTheSavedSettingsAndPlaysSingles()
    {
        // A saved SoundTrack of 0 leaves the chosen music clip loaded but not playing, while the
        // single-sound source stays enabled.
        Game.Boot(() => PlayerPrefs.SetInt("SoundTrack", 0));
        AudioSource single = (AudioSource)Game.Get(SoundSceneBegin.instan, "sourceSingle");
        AudioSource music = (AudioSource)Game.Get(SoundSceneBegin.instan, "sourceMusic");
        Assert.Contains(music.clip, (AudioClip[])Game.Get(SoundSceneBegin.instan, "clipMusic"));
        Assert.False(music.isPlaying);
        Assert.True(single.enabled);

        // The message names reach the handlers, as an animation event would, and each handler
        // loads and plays the clip it names.
        Game.Find("SoundWellCome").SendMessage("SoundOpenWellCome");
        Assert.Equal("OpenWellCome", single.clip.name);
        Assert.True(single.isPlaying);
        Game.Find("SoundWellCome").SendMessage("SoundCloseWellCome");
        Assert.Equal("CloseWellCome", single.clip.name);
    }

    [Fact]
    public void TwoFlyersAtMostFlyOffSwitchOffAndComeBackAcrossTheMap()
    {
        Game.Boot();
        Transform flyers = Game.Find("Flyers").transform;
        MoveObjToPos flyer = null;
        int active = 0;
        for (int i = 0; i < 3; i++)
            if (flyers.GetChild(i).gameObject.activeSelf) { active++; flyer = flyers.GetChild(i).GetComponent<MoveObjToPos>(); }
        // Of three flyers, one or two are active at a time; the last active one is followed from
        // here on.
        Assert.InRange(active, 1, 2);

        // The flyer switches off within 120 frames and comes back within 200.
        for (int i = 0; i < 120 && flyer.gameObject.activeSelf; i++) EngineHost.Frame();
        Assert.False(flyer.gameObject.activeSelf);
        for (int i = 0; i < 200 && !flyer.gameObject.activeSelf; i++) EngineHost.Frame();
        Assert.True(flyer.gameObject.activeSelf);
        Vector3 target = (Vector3)Game.Get(flyer, "posTarget");
        // It enters 25 units from its target, across the map, and has taken its first 30% step.
        Assert.InRange(Vector3.Distance(flyer.transform.position, target), 17.49f, 17.51f);
        Vector3 start = flyer.transform.position;
        EngineHost.Frame();
        // Each frame takes the flyer closer to its target.
        Assert.True(Vector3.Distance(flyer.transform.position, target) < Vector3.Distance(start, target));
    }

    [Fact]
    public void ATapOnTheInfoButtonShowsItsTextAndAnyTapHidesIt()
    {
        Game.Boot();
        GameObject text = (GameObject)Game.Get(Game.Find<InforBtn>("InforBtn"), "objInforText");
        // A tap away from the button, while the text is hidden, does nothing; a tap on the button
        // shows the text, and any later tap hides it.
        Game.Click(new Vector3(1, -4));
        Assert.False(text.activeSelf);
        Game.Click(Game.Find("InforBtn").transform.position);
        Assert.True(text.activeSelf);
        Game.Click(new Vector3(1, -4));
        Assert.False(text.activeSelf);
    }

    [Fact]
    public void SmallHelpersFollowPlaceSpinAndDestroy()
    {
        Game.Boot();
        EngineHost.Frames(9);
        Vector3 flyer = Game.Find("Flyers").transform.GetChild(0).position;
        EngineHost.Frame();
        // After ten frames the flyer's shadow sits 0.3 units left of and below the first flyer,
        // the cloud shadow sits at a fixed point and the sun has turned 5.5 degrees.
        Assert.Equal(flyer - new Vector3(0.3f, 0.3f, 0), Game.Find("FlyerShadow").transform.position);
        Assert.Equal(new Vector3(-2.3f, 3.7f, 0), Game.Find("CloudShadow").transform.position);
        Assert.Equal(5.5f, Game.Find("Sun").transform.localEulerAngles.z, 3);
        EngineHost.Frames(100);
        // The splash is still present at frame 110 and gone by frame 130.
        Assert.NotNull(Game.Find("Splash"));
        EngineHost.Frames(20);
        Assert.Null(Game.Find("Splash"));

        TimeDestroy off = new GameObject("Off").AddComponent<TimeDestroy>().Set("stypeDes", StypeDes.setOff).Set("timeDesTroy", 1f);
        EngineHost.Frames(65);
        Assert.False(off.gameObject.activeSelf);
        // setOff switches the object off rather than destroying it; a destroyed object would
        // compare equal to null under the engine's null rule.
        Assert.True(off != null);
    }

    [Fact]
    public void ParticlesPauseTheGameAndPlayOnTheirAnimationEvent()
    {
        // Only statics are reset, without booting, so that the custom scene registered next is
        // loaded by itself.
        Game.Reset();
        ParticleSystem[] particles = new ParticleSystem[3];
        EngineHost.RegisterScene("Particles", () =>
        {
            GameObject host = new GameObject("Effects");
            for (int i = 0; i < 3; i++)
            {
                particles[i] = new GameObject("Particle" + i).AddComponent<ParticleSystem>();
                particles[i].gameObject.SetActive(false);
            }
            host.AddComponent<PlayPaticle>().Set("particle1", particles[0]).Set("particle2", particles[1]).Set("particle3", particles[2]);
        });
        EngineHost.LoadScene("Particles");
        EngineHost.Frame();
        // Loading the effects host pauses the game by its first frame.
        Assert.Equal(0, Time.timeScale);
        Game.Find("Effects").SendMessage("PlayPaticle1");
        Assert.True(particles[2].gameObject.activeSelf && particles[0].isPlaying);
        EngineHost.Frames(30);
        // The particle keeps running even though timeScale stays 0.
        Assert.True(particles[0].time > 0.5f);
    }
}
