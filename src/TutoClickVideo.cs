using UnityEngine;

public class TutoClickVideo : MonoBehaviour
{
    public static TutoClickVideo instan;
    [SerializeField]
    private int gcoinVideo = 300;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    /// <summary>
    /// The reward for a finished video, times the gift's multiplier, counted up on the coin text.
    /// </summary>
    public void AddGcoin()
    {
        int gcoinCurrent = SaveItem.GetCoin();
        SaveItem.AddCoin(gcoinVideo * GameData.xGcoin);
        StartCoroutine(InAppSettingGcoin.instan.DisplayGcoin(gcoinCurrent));
    }
}
