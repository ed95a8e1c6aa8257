/*
 * Coins and the six item counts are PlayerPrefs integers, coins under "Gcoin" and each item under
 * its enum name, with 0 when unset; each adder reads, adds and writes back.
 */
using UnityEngine;

public enum NameItem
{
    item1,
    item2,
    item3,
    item4,
    item5,
    item6
}

/// <summary>
/// Saved coins and item counts; a negative amount spends.
/// </summary>
public static class SaveItem
{
    public static int GetCoin()
    {
        return PlayerPrefs.GetInt("Gcoin", 0);
    }
    public static void AddCoin(int gcoin)
    {
        PlayerPrefs.SetInt("Gcoin", GetCoin() + gcoin);
    }
    public static int GetNumberItem(NameItem nameItem)
    {
        return PlayerPrefs.GetInt(nameItem.ToString(), 0);
    }
    public static void AddNumberItem(NameItem nameItem, int number)
    {
        PlayerPrefs.SetInt(nameItem.ToString(), GetNumberItem(nameItem) + number);
    }
}
