/*
 * Counts the tutorial as finished once any map past the first is unlocked, and holds a ChoseItem
 * reference.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public static Tutorial instan;
    public bool isTutorialFinish;
    public ChoseItem choseItemScript;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
        // Map 1 is the tutorial.
        isTutorialFinish = GameState.GetMapMax() > 1;
    }
}
