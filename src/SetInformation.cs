/*
 * Defines enemy and turret stat data and the names that tie them together. The five-argument
 * InformationEnemy constructor only writes stats to PlayerPrefs under keys built from the enemy
 * name, and the one-argument constructor reads them back, so GameData.GetInformationEnemy returns
 * stored values only after SetInformation.Start has written them on this or an earlier run. Turret
 * stats and upgrade prices are never stored; each call builds a new object from literal arrays.
 * The names in NameEnemyFireCracker serve as display text and as key suffixes.
 */
using UnityEngine;

public class InformationEnemy
{
    /// <summary>
    /// Filled only by the one-argument constructor; the writing constructor leaves all five fields
    /// at their defaults.
    /// </summary>
    public int index;
    public float heart;
    public float speedMove;
    public float timeBurn;
    public string name;

    public InformationEnemy(string name1, int index1, float heart1, float speedMove1, float timeBurn1)
    {
        // Keys join a prefix and the name with no separator, e.g. enemy 1 is stored under
        // "heartROBOT SOLDIER", "speedMoveROBOT SOLDIER" and so on.
        PlayerPrefs.SetFloat("heart" + name1, heart1);
        PlayerPrefs.SetFloat("speedMove" + name1, speedMove1);
        PlayerPrefs.SetFloat("timeBurn" + name1, timeBurn1);
        PlayerPrefs.SetInt("enemyIndex" + name1, index1);
    }
    public InformationEnemy(string name1)
    {
        // Keys never written read as 0, since PlayerPrefs returns 0 for missing float and int keys
        // when no default is given.
        this.heart = PlayerPrefs.GetFloat("heart" + name1);
        this.speedMove = PlayerPrefs.GetFloat("speedMove" + name1);
        this.timeBurn = PlayerPrefs.GetFloat("timeBurn" + name1);
        this.index = PlayerPrefs.GetInt("enemyIndex" + name1);
        name = name1;
    }
}
/// <summary>
/// Holds three parallel arrays per turret, five entries each in the shown data;
/// GameData.GetLevelIndex yields 0 to 4.
/// </summary>
public class InformationFireCracker
{
    public string name;
    public int[] lis_Ranger;
    public int[] lis_Damage;
    public int[] lis_SpeedGun;

    /// <summary>
    /// Keeps the caller's arrays by reference rather than copying them.
    /// </summary>
    public InformationFireCracker(string name1, int[] lis_Ranger1, int[] lis_Damage1, int[] lis_SpeedGun1)
    {
        lis_Ranger = lis_Ranger1;
        lis_Damage = lis_Damage1;
        lis_SpeedGun = lis_SpeedGun1;
        name = name1;
    }
}
/// <summary>
/// Groups six price arrays, each filled with six values by SetUpFC.
/// </summary>
public class SetPriceUpLevelFC
{
    public string name;
    public int[] lis_GcoinFC1;
    public int[] lis_GcoinFC2;
    public int[] lis_GcoinFC3;
    public int[] lis_GcoinFC4;
    public int[] lis_GcoinFC5;
    public int[] lis_GcoinFC6;

    public SetPriceUpLevelFC( string name1, int[] f1, int[] f2, int[] f3, int[] f4, int[] f5, int[] f6 )
    {
        name = name1;
        lis_GcoinFC1 = f1;
        lis_GcoinFC2 = f2;
        lis_GcoinFC3 = f3;
        lis_GcoinFC4 = f4;
        lis_GcoinFC5 = f5;
        lis_GcoinFC6 = f6;
    }
}

/// <summary>
/// Changing an enemy name changes the PlayerPrefs keys its stats are written and read under, so
/// values saved under the old name are no longer read.
/// </summary>
public class NameEnemyFireCracker : MonoBehaviour
{
    public static readonly string name_Enemy1 = "ROBOT SOLDIER";
    public static readonly string name_Enemy2 = "MILITARY ROBOT";
    public static readonly string name_Enemy3 = "APC-CARRIER";
    public static readonly string name_Enemy4 = "BRONETRANSPORTER";
    public static readonly string name_Enemy5 = "SCORPION-TANK";
    public static readonly string name_Enemy6 = "AIR-MONSTER";
    public static readonly string name_Enemy7 = "BIG-TRASPORT";
    public static readonly string name_Enemy8 = "MF-BATTLE TANK";
    public static readonly string name_Enemy9 = "LASER AVENGER";
    public static readonly string name_Enemy10 = "KING TANK";
    public static readonly string name_Enemy11 = "MEGATANK";
    public static readonly string name_Enemy12 = "BULLDOZER DESTROY";
    public static readonly string name_Enemy13 = "BULLDOZER REAPER";
    public static readonly string name_Enemy14 = "DEVIL TANK";
    public static readonly string name_Enemy15 = "X-HEADQUARTER";
    public static readonly string name_Enemy16 = "B-MEGADESTROY";
    public static readonly string name_Enemy17 = "SHIP GUARD";
    public static readonly string name_Enemy18 = "ULTRA CARRIER";
    public static readonly string name_FireCracker1 = "MINIGUN";
    public static readonly string name_FireCracker2 = "SLOW";
    public static readonly string name_FireCracker3 = "LASER";
    public static readonly string name_FireCracker4 = "ROCKET";
    public static readonly string name_FireCracker5 = "BURN FIRE";
    public static readonly string name_FireCracker6 = "LIGHTNING";
    /// <summary>
    /// Used only as the name given to SetPriceUpLevelFC.
    /// </summary>
    public static readonly string priceUpFC = "PRICE_UPLEVELFC";

}

public class SetInformation : MonoBehaviour
{

    /// <summary>
    /// Builds a new object with new arrays on every call, so a caller changing one cannot affect
    /// another.
    /// </summary>
    public static SetPriceUpLevelFC SetUpFC()
    {
        return new SetPriceUpLevelFC(NameEnemyFireCracker.priceUpFC,
                                    new int[] { 1000, 2000, 3000, 5000, 8000, 12000 },
                                    new int[] { 3000, 5000, 8000, 8000, 8000, 8000 },
                                    new int[] { 4000, 6000, 9000, 12000, 20000, 30000 },
                                    new int[] { 6000, 12000, 20000, 30000, 50000, 80000 },
                                    new int[] { 8000, 10000, 15000, 25000, 50000, 80000 },
                                    new int[] { 10000, 20000, 35000, 60000, 120000, 200000 });
    }

    /// <summary>
    /// Entries run from first to fifth: turret 1 starts at range 186, damage 2400 and gun speed
    /// value 100, and ends at 240, 12000 and 50.
    /// </summary>
    public static InformationFireCracker InforFC1()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker1,
                                        new int[] { 186, 200, 220, 230, 240 },
                                        new int[] { 2400 , 4000, 6000, 9000, 12000},
                                        new int[] { 100, 90, 80, 65, 50});
    }
    /// <summary>
    /// Turrets 2, 3, 5 and 6 keep a gun speed value of 5 at every entry, so only range and damage
    /// change for them.
    /// </summary>
    public static InformationFireCracker InforFC2()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker2,
                                        new int[] { 140, 145, 150, 155, 160 },
                                        new int[] { 80, 90, 120, 150, 180 },
                                        new int[] { 5  , 5 , 5, 5, 5 });
    }
    public static InformationFireCracker InforFC3()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker3,
                                        new int[] { 240, 250, 260, 270, 280 },
                                        new int[] { 1000, 1800, 3000, 5000, 8000 },
                                        new int[] { 5, 5 , 5, 5, 5 });
    }
    /// <summary>
    /// Turret 4 has the largest range and damage values of the six.
    /// </summary>
    public static InformationFireCracker InforFC4()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker4,
                                        new int[] { 330, 350, 370, 390, 400 },
                                        new int[] { 10000, 18000, 36000, 60000, 100000 },
                                        new int[] { 168, 186, 199, 210, 220 });
    }
    public static InformationFireCracker InforFC5()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker5,
                                        new int[] { 140, 145, 145, 150, 150 },
                                        new int[] { 2500, 5000, 10000, 20000, 30000 },
                                        new int[] { 5, 5 , 5, 5, 5 });
    }
    public static InformationFireCracker InforFC6()
    {
        return new InformationFireCracker(NameEnemyFireCracker.name_FireCracker6,
                                        new int[] { 220, 240, 260, 280, 286 },
                                        new int[] { 1800, 3600, 7200, 14400, 28800 },
                                        new int[] { 5, 5 , 5, 5, 5 });
    }
    /// <summary>
    /// Indexes 1 to 6 pick the matching turret; any other value falls back to turret 1, whereas
    /// GameData.GetNameFC falls back to turret 6.
    /// </summary>
    public static InformationFireCracker getInforFC(int index)
    {
        if(index == 1)
        {
            return InforFC1();
        }else if(index == 2)
        {
            return InforFC2();
        }else if(index == 3)
        {
            return InforFC3();
        }else if(index == 4)
        {
            return InforFC4();
        }else if(index == 5)
        {
            return InforFC5();
        }else if(index == 6)
        {
            return InforFC6();
        }
        return InforFC1();
    }

    // Use this for initialization
    void Start()
    {
        // Rewrites every enemy's stats each time this component starts, overwriting anything
        // stored earlier; the locals exist only for the constructor's side effect. Arguments are
        // name, index, heart, speedMove and timeBurn, so enemy 1 stores heart 68, speed 6 and burn
        // time 15.
        InformationEnemy infor1 = new InformationEnemy(NameEnemyFireCracker.name_Enemy1, 1, 68, 6, 15);
        InformationEnemy infor2 = new InformationEnemy(NameEnemyFireCracker.name_Enemy2, 2, 688, 6, 15);
        InformationEnemy infor3 = new InformationEnemy(NameEnemyFireCracker.name_Enemy3, 3, 1000, 6, 30);
        InformationEnemy infor4 = new InformationEnemy(NameEnemyFireCracker.name_Enemy4, 4, 1500, 6, 28);
        InformationEnemy infor5 = new InformationEnemy(NameEnemyFireCracker.name_Enemy5, 5, 2200, 6, 22);
        // Enemy 6 is the only one with speedMove 8; all others use 6.
        InformationEnemy infor6 = new InformationEnemy(NameEnemyFireCracker.name_Enemy6, 6, 1000, 8, 48);
        InformationEnemy infor7 = new InformationEnemy(NameEnemyFireCracker.name_Enemy7, 7, 4600, 6, 45);
        InformationEnemy infor8 = new InformationEnemy(NameEnemyFireCracker.name_Enemy8, 8, 8800, 6, 26);
        InformationEnemy infor9 = new InformationEnemy(NameEnemyFireCracker.name_Enemy9, 9, 12800, 6, 19);
        InformationEnemy infor10 = new InformationEnemy(NameEnemyFireCracker.name_Enemy10, 10, 22800, 6, 22);
        InformationEnemy infor11 = new InformationEnemy(NameEnemyFireCracker.name_Enemy11, 11, 34800, 6, 28);
        InformationEnemy infor12 = new InformationEnemy(NameEnemyFireCracker.name_Enemy12, 12, 44800, 6, 56);
        InformationEnemy infor13 = new InformationEnemy(NameEnemyFireCracker.name_Enemy13, 13, 68000, 6, 68);
        InformationEnemy infor14 = new InformationEnemy(NameEnemyFireCracker.name_Enemy14, 14, 128000, 6, 30);
        InformationEnemy infor15 = new InformationEnemy(NameEnemyFireCracker.name_Enemy15, 15, 188000, 6, 50);
        InformationEnemy infor16 = new InformationEnemy(NameEnemyFireCracker.name_Enemy16, 16, 248000, 6, 30);
        // Enemies 17 and 18 store a timeBurn of 0.
        InformationEnemy infor17 = new InformationEnemy(NameEnemyFireCracker.name_Enemy17, 17, 4800, 6, 0);
        InformationEnemy infor18 = new InformationEnemy(NameEnemyFireCracker.name_Enemy18, 18, 68800, 6, 0);
    }
}
