/*
 * Turns a shop choice into an action and keeps one persistent instance. The free choice plays an
 * AdColonyControllerB video and credits coins through TutoClickVideo by way of the addDele
 * callback; restore goes to Purchaser.RestorePurchases; every other choice is mapped to a product
 * ID and passed to Purchaser.BuyProductID. Purchaser registers these same IDs and, after handling
 * a purchase, starts DisplayGcoin here to animate the coin change.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;
using System.Security.Cryptography;

public class InAppSettingGcoin : MonoBehaviour {
    private const string base64Key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    /// <summary>
    /// These IDs must match the store's products; the coins granted are set in
    /// Purchaser.ProcessPurchase rather than read from the ID, except that the leading number of
    /// "40x6item" is parsed there as the count added for each item.
    /// </summary>
    public static readonly string CONSUMABLE_PRODUCT_ID1 = "9000gcoin";
    public static readonly string CONSUMABLE_PRODUCT_ID2 = "18000gcoin";
    public static readonly string CONSUMABLE_PRODUCT_IDNOADS = "ads_removal";
    public static readonly string CONSUMABLE_PRODUCT_ID4 = "22000gcoin";
    public static readonly string CONSUMABLE_PRODUCT_ID5 = "36000gcoin";
    public static readonly string CONSUMABLE_PRODUCT_ID6 = "65000gcoin";
    public static readonly string CONSUMABLE_PRODUCT_ID7 = "99999gcoin";
    public static readonly string CONSUMABLE_PRODUCT_ID8 = "40x6item";
    public static readonly string CONSUMABLE_PRODUCT_ID9 = "999999gcoin";

    public static InAppSettingGcoin instan;
    // Use this for initialization
    void Start () {
        if(instan == null)
        {
            instan = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }

    public void BuyItemGcoin(typeBuyGcoin typeBuy)
    {
        if (typeBuy == typeBuyGcoin.buyFree)
        {
            // When no video is loaded the free choice does nothing.
            if (AdColonyControllerB.instan.IsLoadVideoAdcolony())
            {
                // Assignment replaces any earlier callback, so only AddGCoin is left attached.
                AdColonyControllerB.instan.addDele = new AdColonyControllerB.AddDelegate(AddGCoin);
                AdColonyControllerB.instan.ShowAdColony(null);
            }
        }else if (typeBuy != typeBuyGcoin.restore)
        {
                Purchaser.instan.BuyProductID(GetIdItemGcoin(typeBuy));
        }else
        {
            Purchaser.instan.RestorePurchases();
        }
    }
    private void AddGCoin()
	{
        TutoClickVideo.instan.AddGcoin();
    }

    public IEnumerator DisplayGcoin(int gcoinCurrent)
    {
        GameObject objWhenBuyGoin = ShopController.instan.obj_WhenBuyedGcoin;
        GameObject objEfx = Instantiate(objWhenBuyGoin, objWhenBuyGoin.transform.position, objWhenBuyGoin.transform.rotation);
        // gcoinCurrent is the balance before the purchase and SaveItem.GetCoin the balance after;
        // the effect copy is hidden only once that counting coroutine ends.
        yield return StartCoroutine(GameController.instan.DisplayGCoinToCoin(SaveItem.GetCoin(), gcoinCurrent, 68));
        objEfx.SetActive(false);
    }

    private string GetIdItemGcoin(typeBuyGcoin typeBuy)
    {
        if(typeBuy == typeBuyGcoin.buyItemGcoin1)
        {
            return CONSUMABLE_PRODUCT_ID1;
        }else if (typeBuy == typeBuyGcoin.buyItemGcoin2)
        {
            return CONSUMABLE_PRODUCT_ID2;
        }
        else if (typeBuy == typeBuyGcoin.buyNoAds)
        {
            return CONSUMABLE_PRODUCT_IDNOADS;
        }if (typeBuy == typeBuyGcoin.buyItemGcoin4)
        {
            return CONSUMABLE_PRODUCT_ID4;
        }
        else if (typeBuy == typeBuyGcoin.buyItemGcoin5)
        {
            return CONSUMABLE_PRODUCT_ID5;
        }if (typeBuy == typeBuyGcoin.buyItemGcoin6)
        {
            return CONSUMABLE_PRODUCT_ID6;
        }
        else if (typeBuy == typeBuyGcoin.buyItemGcoin7)
        {
            return CONSUMABLE_PRODUCT_ID7;
        }else if(typeBuy == typeBuyGcoin.buyItemGcoin8)
        {
            return CONSUMABLE_PRODUCT_ID8;
        }if (typeBuy == typeBuyGcoin.buyItemGcoin9)
        {
            return CONSUMABLE_PRODUCT_ID9;
        }
        // Types with no product ID, including buyFree and restore, end here with an empty string.
        return string.Empty;
    }
}
