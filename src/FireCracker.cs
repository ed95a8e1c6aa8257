using System;
using UnityEngine;

/// <summary>
/// A weapon placed on the map; its stats follow its level, worked out as the info board does.
/// </summary>
public class FireCracker : MonoBehaviour, UpdateInforInterface
{
    [SerializeField]
    private int indexFC = 1;
    public float range;
    public float damage;
    public float speedGun;

    void Start()
    {
        InforUpdate();
    }

    public void InforUpdate()
    {
        InformationFireCracker iFC = SetInformation.getInforFC(indexFC);
        int level = GameData.GetLevelIndex(indexFC);
        float levelMultile = GameData.GetLevelMultileFC(indexFC);
        range = (float)(Math.Round(iFC.lis_Ranger[level] * levelMultile) / 100);
        damage = (float)(Math.Round(iFC.lis_Damage[level] * levelMultile * GameData.GetMultileDamage(indexFC)) / 100);
        speedGun = iFC.lis_SpeedGun[level] / 100f;
    }
}
