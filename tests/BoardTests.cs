/*
 * Tests of the GamePlay scene's information board, weapon upgrades, the battlefield scroll and its
 * bar, road arrows and road points, and frame-time measurement. Each test starts from a fresh app
 * through Game.GamePlay or Map2 and then drives input through Game's pointer helpers and
 * EngineHost's frame loop. Board checks read labels by object name, so they depend on the scene's
 * object names and on GameObject.Find, which returns only objects active in the hierarchy.
 * Expected numbers such as prices, ranges and enemy stats are the game's data for map 2 and weapon
 * level 0 unless a test raises the level.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class BoardTests
{
    /// <summary>
    /// The setup runs after Reset and before the Boot scene loads, so every scene reads these prefs
    /// when it starts: map 2 unlocked and targeted, and the given coin count.
    /// </summary>
    static void Map2(int coins = 0)
    {
        Game.GamePlay(() =>
        {
            PlayerPrefs.SetInt("MapMax", 2);
            PlayerPrefs.SetInt("MapTarget", 2);
            PlayerPrefs.SetInt("Gcoin", coins);
        });
        // Thirty frames let the GamePlay scene finish its start-up work before a test checks
        // anything.
        EngineHost.Frames(30);
    }

    static void Click(string name) { Game.Click(Game.Find(name).transform.position); }

    static string Text(string name) { return Game.Find<TextMeshPro>(name).text; }

    /// <summary>
    /// The board slides in over these 30 frames even though the click has set timeScale to 0, so
    /// its motion does not depend on scaled time.
    /// </summary>
    static void OpenBoard()
    {
        Click("BtnShowBoard");
        EngineHost.Frames(30);
    }

    [Fact]
    public void BoardOpensPausedOnItsButtonAndClosesRunning()
    {
        Map2();
        GameObject board = BoardInformation.instan.gameObject;
        Assert.False(board.activeSelf);
        Click("BtnShowBoard");
        Assert.True(board.activeSelf);
        // timeScale is 0 within the click's own frames, before the board has finished sliding in.
        Assert.Equal(0, Time.timeScale);
        EngineHost.Frames(30);
        // A tolerance of 0.1 units allows for the easing, which may stop just short of the target.
        Assert.True(Vector3.Distance(board.transform.position, Game.Find("BoardPosOn").transform.position) <= 0.1f);
        Click("TabClose");
        EngineHost.Frames(30);
        Assert.False(board.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Game.NoErrors();
    }

    [Fact]
    public void BoardButtonDoesNothingOnMap1()
    {
        // Without MapMax set, the game runs map 1, where the board button is inert and time keeps
        // running.
        Game.GamePlay();
        EngineHost.Frames(30);
        Click("BtnShowBoard");
        Assert.False(BoardInformation.instan.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BoardEntriesAndTabsShowEnemyAndWeaponStats()
    {
        Map2();
        OpenBoard();
        Assert.Equal("MINIGUN", Text("Level0Text1"));
        Assert.Equal(("1.86", "24", "1"), (Text("Level0Text2"), Text("Level0Text3"), Text("Level0Text4")));
        Assert.Equal("1000", Game.Find<TextMesh>("PriceText").text);

        Click("TabEnemy");
        Assert.True(Game.Find("PageEnemy").activeSelf);
        // Find returns only objects active in the hierarchy, so null here means the enemy tab has
        // switched the weapon page off, not that the page is gone.
        Assert.Null(Game.Find("PageFC"));
        Assert.Equal("Health: 68", Text("EnemyInfoText2"));
        Click("Enemy5");
        Assert.Equal(("SCORPION-TANK", "Health: 2200", "Speed Move: 6", "Burned blood loss: 22/s"),
            (Text("EnemyInfoText1"), Text("EnemyInfoText2"), Text("EnemyInfoText3"), Text("EnemyInfoText4")));
        BoardInformation board = BoardInformation.instan;
        Assert.Equal("enemy5", ((SpriteEnemy)Game.Get(board, "sp_Enemy")).sr_InfoEnemy.sprite.name);
        // Enemy5 sits at zero-based index 4, so of the 18 enemy labels only that one is
        // highlighted white.
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 18).Where(i => board.tex_EFC.lis_TexNameEnemy[i].color.Equals(Color.white)));
        // The selection marker is moved under the chosen entry by reparenting, so it follows that
        // entry's position.
        Assert.Equal(Game.Find("Enemy5").transform, board.objChooseEnemy.transform.parent);

        Click("TabFC");
        Click("FireCracker3");
        Assert.Equal(3, GameData.indexChooseFC);
        Assert.Equal(("LASER", "2.4", "10"), (Text("Level0Text1"), Text("Level0Text2"), Text("Level0Text3")));
        Assert.Equal("4000", Game.Find<TextMesh>("PriceText").text);
        Game.NoErrors();
    }

    [Fact]
    public void UpgradePaysRaisesTheLevelAndRefreshesPlacedWeaponsOrOpensTheShop()
    {
        // Worked example: 1500 coins minus the level-0 price of 1000 leaves 500. The next price is
        // 2000, more than 500, so the second click leaves the coins and level unchanged and opens
        // the shop's coin page instead.
        Map2(1500);
        OpenBoard();
        FireCracker placed = Game.Find<FireCracker>("FireCracker");
        Assert.Equal(1.86f, placed.range);
        Click("BtnUpdate");
        Assert.Equal(500, SaveItem.GetCoin());
        Assert.Equal(1, GameData.GetLevelIndex(1));
        Assert.Equal("500", Game.Find<TextMesh>("TextGcoin").text);
        Assert.Equal("2000", Game.Find<TextMesh>("PriceText").text);
        Assert.Equal("level1", ((SpriteRenderer)Game.Get(BoardInformation.instan, "sr_InforUpdate")).sprite.name);
        // A weapon already on the field takes the new level's range and damage at once (1.86
        // becomes 2.3) without being placed again.
        Assert.Equal(2.3f, placed.range);
        Assert.Equal(64.4f, placed.damage);

        Click("BtnUpdate");
        Assert.Equal(500, SaveItem.GetCoin());
        Assert.Equal(1, GameData.GetLevelIndex(1));
        Assert.True(ShopController.instan.isShopOn);
        Assert.True(Game.Find("PageGcoin").activeSelf);
        Game.NoErrors();
    }

    [Fact]
    public void UpgradeAtTheTopLevelShowsMaxAndDoesNothing()
    {
        Map2(100000);
        // Four level-ups take weapon 1 to level 4, the top, so the price reads MAX and the upgrade
        // button neither charges nor opens the shop.
        for (int i = 0; i < 4; i++) GameData.AddLevelFC(1);
        OpenBoard();
        Assert.Equal("MAX", Game.Find<TextMesh>("PriceText").text);
        Click("BtnUpdate");
        Assert.Equal(100000, SaveItem.GetCoin());
        Assert.Equal(4, GameData.GetLevelIndex(1));
        Assert.False(ShopController.instan.isShopOn);
    }

    static Transform Bar { get { return Game.Find("ScrollBar").transform; } }
    static Transform Map { get { return Game.Find("BattleMap").transform; } }

    [Fact]
    public void BattlefieldScrollDragsFlingsAndMovesItsBarOrFollowsTheBar()
    {
        Map2();
        // The pointer is dragged one unit upwards over 10 steps; the values that follow are the
        // map's measured response, and the fling keeps the map moving after release.
        Game.Drag(new Vector3(-1, -2), new Vector3(-1, -1), 10);
        Assert.Equal(-2.1f, Map.position.y, 2);
        EngineHost.Frames(120);
        Assert.InRange(Map.position.y, -1.7f, -1.5f);
        // The bar sits along its 8-unit track as the map lies below the up end of its 6-unit travel.
        Assert.Equal(-4 - Map.position.y * 8 / 6, Bar.position.y, 3);

        // The bar is grabbed at x 3.7 on its own current height and dragged to 2. Worked example:
        // from bar = -4 - map * 8 / 6, bar 2 gives map = -(2 + 4) * 6 / 8 = -4.5.
        Game.Hold(3.7f, Bar.position.y, true);
        Game.Hold(3.7f, 1, true);
        Game.Hold(3.7f, 2, true);
        Assert.Equal(2f, Bar.position.y, 3);
        Assert.Equal(-4.5f, Map.position.y, 3);
        Game.Hold(3.7f, 2, false);

        // While the shop is open, dragging the battlefield leaves the map where it was.
        ShopController.instan.OnOffShop(true);
        Vector3 held = Map.position;
        Game.Drag(new Vector3(-1, -2), new Vector3(-1, 0), 10);
        Assert.Equal(held, Map.position);
        ShopController.instan.OnOffShop(false);
        // After the shop closes, 40 frames pass before the next drag so that the close has
        // finished.
        EngineHost.Frames(40);
        Game.Drag(new Vector3(-1, -2), new Vector3(-1, -1), 10);
        Assert.True(Map.position.y > held.y + 0.5f);

        Btn_ShowBoardInformation.instan.ShowBoardInformation();
        EngineHost.Frames(30);
        // Escape is held for exactly one frame; it closes the board and restores timeScale to 1,
        // just as the close tab does.
        EngineHost.Key(KeyCode.Escape, true);
        EngineHost.Frame();
        EngineHost.Key(KeyCode.Escape, false);
        EngineHost.Frames(30);
        Assert.False(BoardInformation.instan.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ScrollBarIsPinnedInsideItsEndsWhenTheMapIsPastItsTravel()
    {
        Map2();
        Game.Hold(-1, -2, true);
        // The pointer is pushed down in 1.5-unit steps to y -9.5, which carries the map past the
        // lower end of its travel.
        for (int i = 1; i <= 5; i++) Game.Hold(-1, -2 - 1.5f * i, true);
        Assert.Equal(-7.9f, Map.position.y, 3);
        // The formula would give -4 + 7.9 * 8 / 6, about 6.53, which is past the top end of 4, so
        // the bar is pinned 0.01 inside that end.
        Assert.Equal(4 - 0.01f, Bar.position.y, 3);
        for (int i = 1; i <= 9; i++) Game.Hold(-1, -9.5f + 1.5f * i, true);
        Assert.Equal(1.9f, Map.position.y, 3);
        // Here the formula gives -4 - 1.9 * 8 / 6, about -6.53, so the bar is pinned 0.01 inside
        // the bottom end.
        Assert.Equal(-4 + 0.01f, Bar.position.y, 3);
        Game.Hold(-1, 4, false);
        // After release, the map eases back into its travel and, within 300 frames, rests at 0.
        EngineHost.Frames(300);
        Assert.Equal(0f, Map.position.y, 2);

        Game.Hold(3.7f, Bar.position.y, true);
        Game.Hold(3.7f, -6, true);
        Assert.Equal(-4 + 0.01f, Bar.position.y, 3);
        // Dragging the bar to -6 stops it at -3.99. The map then follows the pinned bar: -(-3.99 +
        // 4) * 6 / 8 = -0.0075.
        Assert.Equal(-0.0075f, Map.position.y, 3);
    }

    [Fact]
    public void RoadArrowsRunAlongTheFirstPathOfEachRoadAndHoldWhilePaused()
    {
        Map2();
        // Six seconds of frames let the arrows spawn; three arrows run on each of roads 0 and 2,
        // and each one sits exactly on a point of its road.
        EngineHost.Frames(6 * 60);
        List<Transform> arrows = EngineHost.Roots().Where(g => g.name == "RoadDirection(Clone)").Select(g => g.transform).ToList();
        Assert.Equal(6, arrows.Count);
        Assert.All(arrows, a => Assert.Equal("Arrow(Clone)", a.GetChild(0).gameObject.name));
        List<Vector3> road1 = RoundController.instan.GetPointOnRoad(0), road2 = RoundController.instan.GetPointOnRoad(2);
        Assert.True(road1.Count > 250 && road2.Count > 250);
        Assert.Equal(3, arrows.Count(a => road1.Any(p => p == a.position)));
        Assert.Equal(3, arrows.Count(a => road2.Any(p => p == a.position)));

        Time.timeScale = 0;
        Vector3[] held = arrows.Select(a => a.position).ToArray();
        EngineHost.Frames(30);
        // With timeScale 0 the arrows keep their positions, and two frames after time resumes they
        // have moved on.
        Assert.Equal(held, arrows.Select(a => a.position));
        Time.timeScale = 1;
        EngineHost.Frames(2);
        Assert.NotEqual(held, arrows.Select(a => a.position));
    }

    [Fact]
    public void RoadPointsLieEvenlyAlongThePathWithTheirHeadings()
    {
        Map2();
        List<Vector3> points = RoundController.instan.GetPointOnRoad(3);
        List<float> headings = RoundController.instan.GetRotateZ(3);
        Assert.Equal(points.Count, headings.Count);
        Assert.Equal(new Vector3(2.6f, 7, 0), points[0]);
        for (int i = 1; i < points.Count; i++)
            Assert.Equal(0.1f, System.Math.Abs(points[i].x - points[i - 1].x) + System.Math.Abs(points[i].y - points[i - 1].y), 3);
        Assert.Equal(-90f, headings[0], 3);
        // The headings are z angles in degrees: the path starts heading -90, is heading 180 at
        // point 130 and ends heading 90.
        Assert.Equal(180f, headings[130], 3);
        Assert.Equal(90f, headings[points.Count - 1], 3);
    }

    [Fact]
    public void FrameTimeIsMeasuredOnceAndReadOnLaterStarts()
    {
        Map2();
        // On a first run the measuring object has already done its work and is no longer active,
        // and it has saved 0.017 for enemy movement to use.
        Assert.Null(Game.Find("TestTimeDeltatime"));
        Assert.Equal(0.017f, PlayerPrefs.GetFloat("DentaTimeStable"));
        Assert.Equal(0.017f, EnemyMoveController.instan.timeDeltaStable);

        PlayerPrefs.SetFloat("DentaTimeStable", 0.033f);
        EngineHost.LoadScene("GamePlay");
        // When the pref already holds a value, it is read as soon as the scene loads, and after 40
        // frames the value has not been measured again or overwritten.
        Assert.Equal(0.033f, EnemyMoveController.instan.timeDeltaStable);
        EngineHost.Frames(40);
        Assert.Null(Game.Find("TestTimeDeltatime"));
        Assert.Equal(0.033f, PlayerPrefs.GetFloat("DentaTimeStable"));
    }
}
