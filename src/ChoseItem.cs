/*
 * Holds one item flag; in this file only OffItem writes it, setting it false.
 */
using UnityEngine;

public class ChoseItem : MonoBehaviour
{
    public bool isEnableItem;

    public void OffItem()
    {
        isEnableItem = false;
    }
}
