/*
 * Turns the shop panel on or off and keeps that state in isShopOn; OnBuyGcoin only activates the
 * coin page object and leaves the shop panel as it is.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public static ShopController instan;
    public bool isShopOn;
    public GameObject obj_WhenBuyedGcoin;
    [SerializeField]
    private GameObject objShop;
    [SerializeField]
    private GameObject objPageGcoin;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    public void OnOffShop(bool isOn)
    {
        objShop.SetActive(isOn);
        isShopOn = isOn;
    }

    public void OnBuyGcoin()
    {
        objPageGcoin.SetActive(true);
    }
}
