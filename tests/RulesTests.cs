/*
 * Checks the GameData rules for difficulty, weapon levels, names, enemy stats and map gifts, and
 * the UiGame helpers that move objects over frames. Weapon levels are stored as float multipliers
 * in PlayerPrefs and read back as an index, which the price board uses. Motion tests step frames,
 * sometimes at timeScale 0, and watch position, scale and the Animator's isMove flag.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void GameDataKeepsDifficultyWeaponLevelsNamesEnemyStatsAndMapGift()
    {
        Game.Boot();
        GameData.SetLevelMap(EnumLevelMap.hard);
        // Setting levelGcoin to 1 reads back as 2, so the stored value differs from the one
        // assigned.
        GameData.levelGcoin = 1;
        Assert.Equal(EnumLevelMap.hard, GameData.GetLevelMap());
        Assert.Equal(2, GameData.levelGcoin);
        Assert.Equal(0, GameData.GetLevelIndex(2));
        GameData.AddLevelFC(2);
        Assert.Equal(1, GameData.GetLevelIndex(2));
        Assert.Equal(1.1f, GameData.GetLevelMultileFC(2), 5);
        Assert.Equal("ROCKET", GameData.GetNameFC(4));
        InformationEnemy enemy = GameData.GetInformationEnemy(14);
        Assert.Equal(("DEVIL TANK", 14, 128000f, 6f, 30f), (enemy.name, enemy.index, enemy.heart, enemy.speedMove, enemy.timeBurn));
        // The gift range follows MapMax: 2 to 19 at boot, 10 to 49 once MapMax is 11.
        Assert.InRange(GameData.GetMapGift(), 2, 19);
        GameState.SetMapMax(11);
        Assert.InRange(GameData.GetMapGift(), 10, 49);
    }

    [Fact]
    public void WeaponLevelComesFromItsMultiplierCappedAt4AndRaisesTheDamageAndThePrice()
    {
        Game.Boot();
        BoardInformation board = new GameObject("Board").AddComponent<BoardInformation>();
        // One level on weapon 1 moves its damage from 1 to 1.4 and its price from 1000 to 2000.
        Assert.Equal((1f, 1000), (GameData.GetMultileDamage(1), board.GetPriceFC(1)));
        GameData.AddLevelFC(1);
        Assert.Equal((1.4f, 2000), (GameData.GetMultileDamage(1), board.GetPriceFC(1)));
        // Five level-ups on weapon 4 stop at index 4 with multiplier 1.4 and price 50000; weapon 7
        // is priced 8888.
        for (int i = 0; i < 5; i++) GameData.AddLevelFC(4);
        Assert.Equal(1.4f, GameData.GetLevelMultileFC(4), 5);
        Assert.Equal(4, GameData.GetLevelIndex(4));
        Assert.Equal(50000, board.GetPriceFC(4));
        Assert.Equal(8888, board.GetPriceFC(7));
        // Stored multipliers of 1.16 and 1.12 both give index 1, so the lookup does not need an
        // exact match.
        PlayerPrefs.SetFloat("FireCrackerrrr3", 1.16f);
        Assert.Equal(1, GameData.GetLevelIndex(3));
        PlayerPrefs.SetFloat("FireCrackerrrr3", 1.12f);
        Assert.Equal(1, GameData.GetLevelIndex(3));
    }

    /// <summary>
    /// Both walk tests share this setup: a walker with an Animator at the origin and a target one
    /// unit along x.
    /// </summary>
    static GameObject Walker(out Transform target)
    {
        GameObject walker = new GameObject("Walker");
        walker.AddComponent<Animator>();
        target = new GameObject("Target").transform;
        target.position = new Vector3(1, 0, 0);
        return walker;
    }

    [Fact]
    public void UiMotionsSpringLerpAndWalkThenCallTheirFinish()
    {
        Game.GamePlay(() => PlayerPrefs.SetInt("MapMax", 2));
        GameObject box = new GameObject("Box");
        // From 1.5, SpringyObj reaches scale 1.4 after one frame and exactly one after ten more.
        UiGame.instan.SpringyObj(box, new Vector3(1.5f, 1.5f, 1));
        EngineHost.Frame();
        Assert.Equal(1.4f, box.transform.localScale.x, 4);
        EngineHost.Frames(10);
        Assert.Equal(Vector3.one, box.transform.localScale);
        Transform target;
        UiGame.instan.MoveLerpToPos(box, Game.Find("UpAnchor").transform);
        EngineHost.Frames(40);
        Assert.Equal(Game.Find("UpAnchor").transform.position, box.transform.position);
        // A far, non-integer target is still reached exactly within 80 frames.
        Transform far = new GameObject("Far").transform;
        far.position = new Vector3(400.3f, -300.7f, 0);
        UiGame.instan.MoveLerpToPos(box, far);
        EngineHost.Frames(80);
        Assert.Equal(far.position, box.transform.position);

        GameObject walker = Walker(out target);
        bool finished = false;
        UiGame.instan.moveFinish = () => finished = true;
        UiGame.instan.MoveTowarPos(walker, target, 10);
        // At timeScale 0 the walker stays still with isMove false for 50 frames, moves by frame 65
        // and arrives by frame 135, calling moveFinish, so the walk runs on unscaled time.
        Time.timeScale = 0;
        EngineHost.Frames(50);
        Assert.Equal(Vector3.zero, walker.transform.position);
        Assert.False(walker.GetComponent<Animator>().GetBool("isMove"));
        EngineHost.Frames(15);
        Assert.True(walker.GetComponent<Animator>().GetBool("isMove"));
        Assert.InRange(walker.transform.position.x, 0.05f, 0.95f);
        EngineHost.Frames(70);
        Assert.Equal(target.position, walker.transform.position);
        Assert.True(finished);
    }

    [Fact]
    public void TutorialWalkStopsWithoutAnItemAndFinishesWithOne()
    {
        Game.GamePlay();
        Transform target;
        GameObject walker = Walker(out target);
        bool finished = false;
        UiGame.instan.moveFinish = () => finished = true;
        UiGame.instan.MoveTowarPos(walker, target, 10);
        // Without MapMax seeded the walk halts at x 0.1 and never finishes; once
        // choseItemScript.isEnableItem is set the same walk reaches the target and calls
        // moveFinish.
        EngineHost.Frames(200);
        Assert.Equal(0.1f, walker.transform.position.x, 4);
        Assert.False(finished);

        Tutorial.instan.choseItemScript.isEnableItem = true;
        UiGame.instan.MoveTowarPos(walker, target, 10);
        EngineHost.Frames(200);
        Assert.Equal(target.position, walker.transform.position);
        Assert.True(finished);
    }
}
