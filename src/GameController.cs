/*
 * Reads the map picked to play from saved state in Awake and drives the coin label: Start shows
 * the saved total, and DisplayGCoinToCoin steps it toward a target one frame at a time.
 */
using System.Collections;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController instan;
    public int mapIndex;
    [SerializeField]
    private TextMesh tex_Gcoin;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
        mapIndex = GameState.GetMapTarget();
    }

    void Start()
    {
        DisplayTextGcoin(0);
    }

    public void DisplayTextGcoin(int gcoinChange)
    {
        tex_Gcoin.text = string.Empty + SaveItem.GetCoin();
    }

    /// <summary>
    /// Counts the coin text from gcoinStart to gcoinTarget over numberFrame frames.
    /// </summary>
    public IEnumerator DisplayGCoinToCoin(int gcoinTarget, int gcoinStart, int numberFrame)
    {
        for (int i = 0; i < numberFrame; i++)
        {
            // Integer math: from 100 to 400 over 3 frames the label reads 100, 200 and 300, then
            // exactly 400 after the loop; zero frames jumps straight to the target.
            tex_Gcoin.text = string.Empty + (gcoinStart + (gcoinTarget - gcoinStart) * i / numberFrame);
            yield return null;
        }
        tex_Gcoin.text = string.Empty + gcoinTarget;
    }
}
