/*
 * Holds static game-wide state and lookups. The chosen difficulty is saved under the "LevelMap"
 * PlayerPrefs key, and saving or reading it also sets the levelGcoin multiplier to 1, 2 or 3. Each
 * turret's upgrade progress is stored as a float multiplier keyed by its index and grown in fixed
 * per-turret steps; GetLevelIndex turns that multiplier back into a level. Enemy details are read
 * from PlayerPrefs values written by SetInformation.Start.
 */
using UnityEngine;
using TMPro;

public class GameData : MonoBehaviour {

    public static string linkShareAndroid = "https://play.google.com/store/apps/details?id=com.DrabeVia.Galaxy.glow.defense";
    public static TextMeshPro tex_ObjChoosedInfor;

    public static bool isSetSelectLevelMap;
    public static GameObject objPutFireCracker;

    public static bool isBonus = true;

    public static int xGcoin = 1;
    public static int levelGcoin = 1;
    public static int indexChooseFC = 1;

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so the gift is 2 to 19 up to map 10
    /// and 10 to 49 beyond it.
    /// </summary>
    public static int GetMapGift()
    {
        int map = GameState.GetMapMax();
        if(map<= 10)
        {
            return Random.Range(2, 20);
        }
        return Random.Range(10, 50);
    }
    public static int GetMapBouseIndex()
    {
        return 50;
    }

    /// <summary>
    /// Any enum value other than the three listed leaves levelGcoin unchanged but is still saved by
    /// name.
    /// </summary>
    public static void SetLevelMap(EnumLevelMap levelMap)
    {
        switch(levelMap)
        {
            case EnumLevelMap.normal:
                levelGcoin = 1;
                break;
            case EnumLevelMap.hard:
                levelGcoin = 2;
                break;
            case EnumLevelMap.veryHard:
                levelGcoin = 3;
                break;
        }
        PlayerPrefs.SetString("LevelMap", levelMap.ToString());
    }

    /// <summary>
    /// Matches the saved text against the enum names; a missing or unrecognised value returns
    /// normal without touching levelGcoin.
    /// </summary>
    public static EnumLevelMap GetLevelMap()
    {
        string levelMap = PlayerPrefs.GetString("LevelMap");
        if (levelMap.Equals(EnumLevelMap.normal.ToString()))
        {
            levelGcoin = 1;
            return EnumLevelMap.normal;
        }else if(levelMap.Equals(EnumLevelMap.hard.ToString()))
        {
            levelGcoin = 2;
            return EnumLevelMap.hard;
        }
        else if (levelMap.Equals(EnumLevelMap.veryHard.ToString()))
        {
            levelGcoin = 3;
            return EnumLevelMap.veryHard;
        }
        return EnumLevelMap.normal;
    }

    /// <summary>
    /// Adds one step to the stored multiplier, e.g. turret 1 with step 0.15 goes from 1 to 1.15,
    /// then 1.30.
    /// </summary>
    public static void AddLevelFC(int index)
    {
        PlayerPrefs.SetFloat("FireCrackerrrr" + index, GetLevelMultileFC(index) + GetMultileFC(index));
    }
    public static float GetLevelMultileFC(int index)
    {
        // An unsaved turret reads 1, which GetLevelIndex maps to level 0.
        return PlayerPrefs.GetFloat("FireCrackerrrr" + index, 1);
    }
    public static int GetLevelIndex(int index)
    {
        // Counts the steps above 1, adding 0.1 before rounding so a float shortfall still lands on
        // the right level: turret 1 stored at 1.2999 gives 0.2999 / 0.15 = 1.9993, plus 0.1 is
        // 2.0993, which rounds to 2.
        int level = Mathf.RoundToInt((GetLevelMultileFC(index)-1) / GetMultileFC(index) + 0.1f);
        // Levels of 5 or more are reported as 4, so any multiplier of at least 1 yields 0 to 4.
        return level < 5 ? level : 4;
    }
    public static float GetMultileDamage(int index)
    {
        // Damage is plain at level 0 and a flat 1.4 times at every higher level.
        if(GetLevelIndex(index) == 0)
        {
            return 1;
        }
        return 1.4f;
    }
    /// <summary>
    /// Turrets 1, 3, 5 and 6 step by 0.15, turret 2 by 0.1 and turret 4 by 0.08; any other index
    /// uses 0.1.
    /// </summary>
    private static float GetMultileFC(int index)
    {
        switch(index)
        {
            case 1:
                return 0.15f;
            case 2:
                return 0.1f;
            case 3:
                return 0.15f;
            case 4:
                return 0.08f;
            case 5:
                return 0.15f;
            case 6:
                return 0.15f;
        }
        return 0.1f;
    }

    public static string GetNameFC(int index)
    {
        switch(index)
        {
            case 1:
                return NameEnemyFireCracker.name_FireCracker1;
            case 2:
                return NameEnemyFireCracker.name_FireCracker2;
            case 3:
                return NameEnemyFireCracker.name_FireCracker3;
            case 4:
                return NameEnemyFireCracker.name_FireCracker4;
            case 5:
                return NameEnemyFireCracker.name_FireCracker5;
            case 6:
                return NameEnemyFireCracker.name_FireCracker6;
        }
        // Indexes outside 1 to 6 get turret 6's name.
        return NameEnemyFireCracker.name_FireCracker6;
    }

    /// <summary>
    /// Each call reads a fresh InformationEnemy from PlayerPrefs, so stats are zero until
    /// SetInformation.Start has stored them; indexes outside 1 to 18 get enemy 16.
    /// </summary>
    public static InformationEnemy GetInformationEnemy(int index)
    {
        switch(index)
        {
            case 1:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy1);
            case 2:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy2);
            case 3:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy3);
            case 4:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy4);
            case 5:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy5);
            case 6:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy6);
            case 7:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy7);
            case 8:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy8);
            case 9:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy9);
            case 10:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy10);
            case 11:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy11);
            case 12:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy12);
            case 13:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy13);
            case 14:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy14);
            case 15:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy15);
            case 16:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy16);
            case 17:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy17);
            case 18:
                return new InformationEnemy(NameEnemyFireCracker.name_Enemy18);
        }
        return new InformationEnemy(NameEnemyFireCracker.name_Enemy16);
    }

}
