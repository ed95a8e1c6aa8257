// The example's scenes: it does the engine's part and builds each scene from the game's own scripts.
// Art is blank: sprites and sounds are named placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder is stored under the name passed to EngineHost.LoadScene.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("Boot", Boot);
        EngineHost.RegisterScene("Menu", Menu);
        EngineHost.RegisterScene("SceneLoading", SceneLoading);
        EngineHost.RegisterScene("GamePlay", GamePlay);
    }

    // Sets a serialized field, private too, as the engine does when it loads a scene.
    public static T Set<T>(this T target, string field, object value)
    {
        // The search climbs from the runtime type through each base type, so a private field
        // declared on a base class is found too; the most derived match wins.
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) continue;
            // An int given for an enum field is turned into that enum, so Set("typeInfor", 1)
            // works; any other type mismatch makes SetValue throw an ArgumentException.
            f.SetValue(target, f.FieldType.IsEnum && value is int ? Enum.ToObject(f.FieldType, value) : value);
            return target;
        }
        // A misspelled field name throws here instead of being silently ignored.
        throw new MissingFieldException(target.GetType().Name, field);
    }

    // A new object at world (x, y), at its parent's depth.
    public static GameObject Obj(string name, float x, float y, Transform parent = null, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // A child always takes its parent's z, so z only matters for root objects: the camera is
        // at -10, Pobup and its children at -3, the board at -1.
        go.transform.position = new Vector3(x, y, parent == null ? z : parent.position.z);
        return go;
    }

    static TextMesh Label(string name, float x, float y, string text, Transform parent = null)
    {
        TextMesh mesh = Obj(name, x, y, parent).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static TextMeshPro Tmp(string name, float x, float y, string text, Transform parent)
    {
        TextMeshPro mesh = Obj(name, x, y, parent).AddComponent<TextMeshPro>();
        mesh.text = text;
        return mesh;
    }

    static Text UiText(string name, float x, float y, Transform parent)
    {
        GameObject go = Obj(name, x, y, parent);
        // The object is inactive from the start, so Show prints nothing for it while it stays off.
        go.SetActive(false);
        return go.AddComponent<Text>();
    }

    static GameObject Button(string name, float x, float y, Transform parent, float width = 1, float height = 1)
    {
        BoxCollider box = Obj(name, x, y, parent).AddComponent<BoxCollider>();
        // The collider is 1 deep; width and height default to a 1 by 1 square.
        box.size = new Vector3(width, height, 1);
        return box.gameObject;
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Menu and GamePlay both build this camera first, at z -10.
    /// </summary>
    static void MainCamera() { Obj("Main Camera", 0, 0, null, -10).AddComponent<Camera>(); }

    static void Sound()
    {
        GameObject sound = Obj("SoundSceneBegin", 0, 0);
        // Both AudioSources sit on one object; the first goes to sourceSingle and the second to
        // sourceMusic.
        AudioSource single = sound.AddComponent<AudioSource>(), music = sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundSceneBegin>().Set("clipMusic", new[] { Clip("Music1"), Clip("Music2") })
            .Set("sourceSingle", single).Set("sourceMusic", music);
    }

    public static void Boot()
    {
        // Boot puts every service component on this one object.
        GameObject services = Obj("Services", 0, 0);
        services.AddComponent<AdMobClass>();
        services.AddComponent<AdColonyControllerB>().Set("androidGameId", "example-game-id").Set("enableTestMode", true);
        services.AddComponent<InAppSettingGcoin>();
        services.AddComponent<Purchaser>();
        services.AddComponent<GoogleServices>();
        services.AddComponent<FBManager>();
        services.AddComponent<SetInformation>();

        // Pobup is a root at z -3, so each child made with Obj also gets z -3.
        Transform pobup = Obj("Pobup", 0, 3, null, -3).transform;
        GameObject background = Obj("BackGroundText", 0, 3, pobup);
        background.AddComponent<SpriteRenderer>();
        background.SetActive(false);
        GameObject backgroundInternet = Obj("BackGroundTextInternet", 0, -2, pobup);
        backgroundInternet.AddComponent<Image>();
        backgroundInternet.SetActive(false);
        // Both UI texts come from UiText and start inactive, as do both backgrounds; the win and
        // fail colour lists hold two colours each.
        pobup.gameObject.AddComponent<Pobup>()
            .Set("textMission", UiText("TextMission", 0, 3, pobup))
            .Set("textInternet", UiText("TextInternet", 0, -2, pobup))
            .Set("objBackGroundText", background)
            .Set("obj_BackGroundTextInternet", backgroundInternet)
            .Set("color_Mission", new Color(1, 0.8f, 0))
            .Set("lis_ColorWin", new List<Color> { new Color(0, 1, 0), new Color(0, 1, 1) })
            .Set("lis_ColorFail", new List<Color> { new Color(1, 0, 0), new Color(1, 0.5f, 0) });
    }

    public static void Menu()
    {
        MainCamera();
        GameObject maps = Obj("Maps", 0, 0);
        // Maps has a Rigidbody2D with drag 2 and holds the three map labels.
        maps.AddComponent<Rigidbody2D>().drag = 2;
        // With i from 0 to 2 the labels sit 4 units apart at x 0, 4 and 8 and read "MAP 1" to "MAP
        // 3".
        for (int i = 0; i < 3; i++) Label("Map" + (i + 1), i * 4, 0, "MAP " + (i + 1), maps.transform);
        // The anchors are at x -10 and 2 and the move points at x -8 and 0, all roots at y 0.
        Obj("SwipeMap1", 0, 0).AddComponent<SwipeMap1>().Set("speed", 5f).Set("force", 1f).Set("selectMapObject", maps)
            .Set("posAnchorLeft", Obj("AnchorLeft", -10, 0).transform).Set("posAnchorRight", Obj("AnchorRight", 2, 0).transform)
            .Set("posMoveLeft", Obj("MoveLeft", -8, 0).transform).Set("posMoveRight", Obj("MoveRight", 0, 0).transform);

        GameObject gift = Button("Gift", 2.5f, 5, null);
        gift.AddComponent<SpriteRenderer>().sprite = Art("gift");
        // PobupHack is a root at z -2 and starts inactive.
        GameObject hack = Obj("PobupHack", 0, 1, null, -2);
        hack.SetActive(false);
        // Note and TextTime are children of the gift button, so they take its z of 0; the timer
        // text starts empty.
        gift.AddComponent<Gift>().Set("objNote", Obj("Note", 3, 5.5f, gift.transform))
            .Set("tex_Time", Label("TextTime", 2.5f, 4.4f, string.Empty, gift.transform))
            .Set("colorWait", new Color(0.5f, 0.5f, 0.5f)).Set("objPobupHack", hack);

        Sound();
        Obj("SoundWellCome", 0, 0).AddComponent<SoundWellCome>()
            .Set("clipCloseWellCome", Clip("CloseWellCome")).Set("clipOpenWellCome", Clip("OpenWellCome"));
        GameObject next = Obj("SetAnimationNextScene", 0, 0);
        next.AddComponent<SetAnimationNextScene>().Set("posGooglePlus", Obj("PosGooglePlus", -2.5f, -5, next.transform).transform);

        Transform flyers = Obj("Flyers", 0, 0).transform;
        // In each TypeMoveObj only the finish is set to thisObjOff; the start and moving fields
        // keep their first members, stratMoveStart and Lerp.
        for (int i = 1; i <= 3; i++)
            Obj("Flyer" + i, 0, 0, flyers).AddComponent<MoveObjToPos>()
                .Set("typeMoveObj", new TypeMoveObj { typeMoveFinish = TypeMoveFnish.thisObjOff })
                .Set("timeDelayMin", 1f).Set("timeDelayMax", 3f);
        GameObject shadow = Obj("FlyerShadow", 0, 0);
        // The shadow's parent field is Flyer1, the first child of Flyers, and its shadow field is
        // the FlyerShadow object itself, offset 0.3 on x and y.
        shadow.AddComponent<Shadow>().Set("parent", flyers.GetChild(0)).Set("shadow", shadow.transform).Set("posShadow", new Vector3(0.3f, 0.3f, 0));
        GameObject cloud = Obj("Cloud", -2, 4);
        // Unlike FlyerShadow, the cloud's shadow is a child of the cloud, and the cloud is its own
        // parent field.
        cloud.AddComponent<ShadowFly>().Set("parent", cloud.transform).Set("shadow", Obj("CloudShadow", -2, 4, cloud.transform).transform)
            .Set("posShadow", new Vector3(0.3f, 0.3f, 0));

        GameObject infor = Button("InforBtn", -3, 5.5f, null);
        GameObject inforText = Obj("InforText", -1.5f, 4.8f, infor.transform);
        // The info text starts inactive under the InforBtn button.
        inforText.SetActive(false);
        infor.AddComponent<InforBtn>().Set("objInforText", inforText);
        Obj("Sun", -3, -5).AddComponent<RotateThisObj>().Set("speedRotate", 0.5f);
        Obj("Splash", 0, 0).AddComponent<TimeDestroy>().Set("timeDesTroy", 2f);
    }

    public static void SceneLoading()
    {
        Label("Loading", 0, 0, "Loading").gameObject.AddComponent<LoadScenePlay>();
    }

    public static void GamePlay()
    {
        MainCamera();
        // The coin label sits at (2.5, 6), the same point as the EffectGcoin object built further
        // down.
        TextMesh gcoin = Label("TextGcoin", 2.5f, 6, string.Empty);
        Obj("GameController", 0, 0).AddComponent<GameController>().Set("tex_Gcoin", gcoin);
        GameObject fireCrackers = Obj("FireCrackers", 0, 0);
        // There is one FireCracker, with indexFC 1, under the parent that ButtonGame receives as
        // parentFC.
        Obj("FireCracker", -1, 1, fireCrackers.transform).AddComponent<FireCracker>().Set("indexFC", 1);
        Obj("ButtonGame", 0, 0).AddComponent<ButtonGame>().Set("parentFC", fireCrackers);

        Transform road1 = Obj("Road1", 0, 0).transform, road2 = Obj("Road2", 0, 0).transform;
        // Each road gets two paths, Path0 and Path1, which matches numberRoadRandom 1 below (two
        // paths a road); road1's paths have five points each and road2's have four.
        Path("Path0", road1, -3, -7, -3, 6, 0, 6, 0, -7, 2, -7);
        Path("Path1", road1, -2.6f, -7, -2.6f, 5.6f, -0.4f, 5.6f, -0.4f, -7, 2, -6.6f);
        Path("Path0", road2, 3, 7, 3, -6, 1, -6, 1, 7);
        Path("Path1", road2, 2.6f, 7, 2.6f, -5.6f, 1.4f, -5.6f, 1.4f, 7);
        // With two paths a road, path index k picks road k / 2 and path k % 2, so k = 3 is Road2's
        // Path1; waypoints are sampled every 0.1 units.
        Obj("RoundController", 0, 0).AddComponent<RoundController>().Set("roadParent_Lis", new List<Transform> { road1, road2 })
            .Set("numberRoadRandom", 1).Set("distancePoint", 0.1f);
        GameObject arrow = Obj("Arrow", 0, 0);
        arrow.AddComponent<SpriteRenderer>().sprite = Art("arrow");
        EngineHost.Prefab(arrow);
        Obj("RoadDirection", 0, 0).AddComponent<RoadDirection>().Set("obj_RoadDirection", arrow);

        Obj("UiGame", 0, 0).AddComponent<UiGame>();
        ChoseItem choseItem = Obj("ChoseItem", 0, 0).AddComponent<ChoseItem>();
        // choseItemScript is a public field, so it is assigned directly rather than through Set.
        Obj("Tutorial", 0, 0).AddComponent<Tutorial>().choseItemScript = choseItem;
        Obj("TestTimeDeltatime", 0, 0).AddComponent<TestTimeDeltatime>().Set("maxTime", 30);
        Obj("EnemyMoveController", 0, 0).AddComponent<EnemyMoveController>();
        List<TextMesh> items = new List<TextMesh>();
        // For i from 1 to 6 the labels run from x -0.6 to 3.9 in steps of 0.9 at y -6.3;
        // DisplayTextAllItem shows item i's count in label i.
        for (int i = 1; i <= 6; i++) items.Add(Label("Item" + i, -1.5f + 0.9f * i, -6.3f, string.Empty));
        Obj("DisplayTextAllItem", 0, 0).AddComponent<DisplayTextAllItem>().Set("lis_TexItem", items);

        GameObject shop = Obj("Shop", 0, 0, null, -2), pageGcoin = Obj("PageGcoin", 0, 0, shop.transform);
        pageGcoin.SetActive(false);
        // Both the coin page and the shop start inactive; the page is a child of the shop, so it
        // stays hidden until the shop is on too.
        shop.SetActive(false);
        GameObject effect = Obj("EffectGcoin", 2.5f, 6);
        EngineHost.Prefab(effect);
        // Set returns the ShopController itself, so the public obj_WhenBuyedGcoin can be assigned
        // at the end of the chain.
        Obj("ShopController", 0, 0).AddComponent<ShopController>().Set("objShop", shop).Set("objPageGcoin", pageGcoin).obj_WhenBuyedGcoin = effect;
        Obj("TutoClickVideo", 0, 0).AddComponent<TutoClickVideo>().Set("gcoinVideo", 300);
        Sound();

        // BattleMap is a root at y -3 with a Rigidbody2D of drag 2.
        GameObject map = Obj("BattleMap", 0, -3);
        map.AddComponent<Rigidbody2D>().drag = 2;
        // The swipe direction is passed as the enum value itself; the anchors are at y -8 and 2,
        // the move points at y -6 and 0, and the 0.4-wide bar at x 3.7 with its background ends at
        // y -4 and 4.
        Obj("ScrollSwipe", 0, 0).AddComponent<SwipeScrollBar>().Set("stypeSwipe", SwipeScrollBar.StypeSwipe.Vertical)
            .Set("speed", 5f).Set("force", 1f).Set("selectMapObject", map).Set("cam", Camera.main)
            .Set("tra_DownAnchor", Obj("DownAnchor", 0, -8).transform).Set("tra_UpAnchor", Obj("UpAnchor", 0, 2).transform)
            .Set("tra_DownMove", Obj("DownMove", 0, -6).transform).Set("tra_UpMove", Obj("UpMove", 0, 0).transform)
            .Set("tra_ScrollBar", Button("ScrollBar", 3.7f, 0, null, 0.4f).transform)
            .Set("tra_DownBGBar", Obj("DownBGBar", 3.7f, -4).transform).Set("tra_UpBGBar", Obj("UpBGBar", 3.7f, 4).transform);

        // The board gets the same ChoseItem that Tutorial holds.
        InfoBoard(choseItem);
    }

    /// <summary>
    /// xy holds x, y pairs in order, so it must have an even count of numbers.
    /// </summary>
    static void Path(string name, Transform road, params float[] xy)
    {
        Transform path = Obj(name, 0, 0, road).transform;
        // i / 2 is integer division, so the pair at i = 4 becomes Point2.
        for (int i = 0; i < xy.Length; i += 2) Obj("Point" + i / 2, xy[i], xy[i + 1], path);
    }

    // The info board, in front of the map: an enemy page, a weapon page, three tabs and the upgrade button.
    static void InfoBoard(ChoseItem choseItem)
    {
        GameObject board = Obj("BoardInformation", 0, 0, null, -1);
        Transform pageEnemy = Obj("PageEnemy", 0, 0, board.transform).transform, pageFC = Obj("PageFC", 0, 0, board.transform).transform;
        Transform weaponButtons = Obj("WeaponButtons", 0, 0, pageFC).transform;
        TextSetColor names = new TextSetColor { colorNotChoose = new Color(0.6f, 0.6f, 0.6f), colorWhite = Color.white };
        SpriteEnemy enemySprites = new SpriteEnemy { sr_InfoEnemy = Obj("EnemySprite", -2, -1, pageEnemy).AddComponent<SpriteRenderer>() };
        Transform enemy1 = null;
        // The 18 enemies fill 3 rows of 6: column (i - 1) % 6 and row (i - 1) / 6, so enemy 8
        // lands at (-1.8, 2.6); sprite list index i - 1 holds enemy i.
        for (int i = 1; i <= 18; i++)
        {
            GameObject entry = Entry("Enemy" + i, -3 + 1.2f * ((i - 1) % 6), 3.8f - 1.2f * ((i - 1) / 6), pageEnemy, 0, i, GameData.GetInformationEnemy(i).name, names.lis_TexNameEnemy);
            enemySprites.lis_SpriteEnemy.Add(Art("enemy" + i));
            // enemy1 keeps only the first entry, which the board later uses for its marker.
            enemy1 = enemy1 ?? entry.transform;
        }
        // The six weapon entries form one row at y 3.8 under WeaponButtons, with type 1; enemy
        // entries use type 0.
        for (int i = 1; i <= 6; i++)
            Entry("FireCracker" + i, -3 + 1.2f * (i - 1), 3.8f, weaponButtons, 1, i, GameData.GetNameFC(i), names.lis_TexNameFC);

        List<TextEnemyFirecracker> rows = new List<TextEnemyFirecracker>();
        // Five rows run down from y 2.4 in steps of 0.6, each with four texts 1.6 apart at x -3,
        // -1.4, 0.2 and 1.8.
        for (int r = 0; r < 5; r++) rows.Add(Texts("Level" + r, -3, 2.4f - 0.6f * r, 1.6f, pageFC));
        List<Sprite> levels = new List<Sprite>();
        for (int i = 0; i <= 4; i++) levels.Add(Art("level" + i));
        GameObject update = Button("BtnUpdate", 2.5f, -4.5f, pageFC, 2, 0.8f);
        // The upgrade button's SpriteRenderer starts disabled.
        update.AddComponent<SpriteRenderer>().enabled = false;
        // The button gets a new list that holds the same six weapon name texts as
        // names.lis_TexNameFC.
        update.AddComponent<Btn_UpdateFC>().Set("lis_TMPFC", new List<TextMeshPro>(names.lis_TexNameFC));
        // The three tabs use types 0, 1 and 2, each at y 5.2 under the board.
        Tab("TabEnemy", -2.5f, 0, board, pageEnemy, pageFC);
        Tab("TabFC", 0, 1, board, pageEnemy, pageFC);
        Tab("TabClose", 3, 2, board, pageEnemy, pageFC);

        // The marker is made at enemy1's position as its child; the enemy info texts use dx 0 and
        // dy -0.6, so they stack at x 0 and y -0.4, -1.0, -1.6 and -2.2; the board's on and off
        // points are at x 0 and -9.
        board.AddComponent<BoardInformation>().Set("objChooseEnemy", Obj("ChooseMarker", enemy1.position.x, enemy1.position.y, enemy1))
            .Set("obj_BtnChooseEnemy1", enemy1).Set("sr_InforUpdate", Obj("LevelSprite", -2, -2.5f, pageFC).AddComponent<SpriteRenderer>())
            .Set("textGcoin", Label("PriceText", 2.5f, -3.6f, string.Empty, pageFC)).Set("tra_ParentBtnInfoFC", weaponButtons)
            .Set("chooseItemScript", choseItem).Set("clip_ClickDown", Clip("ClickDown"))
            .Set("tex_EFC", names).Set("sp_Enemy", enemySprites).Set("lis_SprLevelFC", levels)
            .Set("texInforEnemy", Texts("EnemyInfo", 0, -0.4f, 0, pageEnemy, -0.6f)).Set("lis_TexInforFirecracker", rows)
            .Set("board", new MoveLeftToOnOff { tra_ObjInfor = board.transform, pos_On = Obj("BoardPosOn", 0, 0, null, -1).transform, pos_Off = Obj("BoardPosOff", -9, 0, null, -1).transform, speedMove = 0.3f });

        Button("BtnShowBoard", -3.3f, -5.6f, null).AddComponent<Btn_ShowBoardInformation>()
            .Set("objInformation", board).Set("objBoardEnemy", pageEnemy.gameObject).Set("objBoardFC", pageFC.gameObject);
    }

    // An entry button: child 0 its icon, child 1 its name.
    static GameObject Entry(string name, float x, float y, Transform parent, int type, int index, string text, List<TextMeshPro> names)
    {
        // The icon and the name, 0.4 below it, are made in that order, which is what makes them
        // children 0 and 1.
        GameObject entry = Button(name, x, y, parent);
        Obj("Icon", x, y, entry.transform).AddComponent<SpriteRenderer>();
        names.Add(Tmp("Name", x, y - 0.4f, text, entry.transform));
        entry.AddComponent<Btn_InForEnemyFirecracker>().Set("typeInfor", type).Set("index", index);
        return entry;
    }

    static TextEnemyFirecracker Texts(string name, float x, float y, float dx, Transform parent, float dy = 0)
    {
        // Text n of the four sits at (x + (n - 1) * dx, y + (n - 1) * dy).
        return new TextEnemyFirecracker
        {
            tex1 = Tmp(name + "Text1", x, y, string.Empty, parent),
            tex2 = Tmp(name + "Text2", x + dx, y + dy, string.Empty, parent),
            tex3 = Tmp(name + "Text3", x + 2 * dx, y + 2 * dy, string.Empty, parent),
            tex4 = Tmp(name + "Text4", x + 3 * dx, y + 3 * dy, string.Empty, parent)
        };
    }

    static void Tab(string name, float x, int type, GameObject board, Transform pageEnemy, Transform pageFC)
    {
        Button(name, x, 5.2f, board.transform, 2, 0.8f).AddComponent<Btn_OnBoardInfo>()
            .Set("typeBtn", type).Set("objBoardEnemy", pageEnemy.gameObject).Set("objBoardFC", pageFC.gameObject);
    }
}
