using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;

/// <summary>
/// Unity IAP listener. The controller and extensions are static, so they outlive any one Purchaser
/// and initialisation is skipped once they are set.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static Purchaser instan;
    // Use this for initialization
    void Start () {
        // A second Purchaser is not destroyed, but instan keeps pointing at the first.
        if(instan == null)
        {
            instan = this;
        }
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
	}
    /// <summary>
    /// Every product, ads_removal included, is registered as Consumable. The no-ads state is kept
    /// in PlayerPrefs by ProcessPurchase, not by the store.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add the consumable products to sell by way of their identifiers.
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID1, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID2, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_IDNOADS, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID4, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID5, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID6, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID7, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8, ProductType.Consumable);
        builder.AddProduct(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID9, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    /// <summary>
    /// Before initialisation, or when the product is missing or unavailable, this returns without
    /// any callback, so the caller gets no signal.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                //  ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
            }
        }
        else
        {
        }
    }
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... stop restoring.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
           
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
       
        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }
    /// <summary>
    /// On failure both references stay null, so buying and restoring do nothing until
    /// InitializePurchasing succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// The balance is read before granting so the coin display can start from the old value.
    /// Returning Complete tells Unity IAP the purchase is finished, so every grant must happen
    /// before the return.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        int gcoinCurrent = SaveItem.GetCoin();
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID1, StringComparison.Ordinal))
        {
            // Amounts granted are set here and do not follow the figure in the product ID. For
            // example, 18000gcoin grants 23000.
            SaveItem.AddCoin(9000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID2, StringComparison.Ordinal))
        {
            SaveItem.AddCoin(23000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_IDNOADS, StringComparison.Ordinal))
        {
            // Requires AdMobClass.instan to exist when the purchase arrives.
            AdMobClass.instan.SetOffShowPhunBanner();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID4, StringComparison.Ordinal))
        {
            SaveItem.AddCoin(28000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID5, StringComparison.Ordinal))
        {
            SaveItem.AddCoin(44000);
        }else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID6, StringComparison.Ordinal))
        {
            SaveItem.AddCoin(74000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID7, StringComparison.Ordinal))
        {
            SaveItem.AddCoin(110000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8, StringComparison.Ordinal))
        {
            // "40x6item".Split('x')[0] is "40", so each of the six items gets 40.
            SaveItem.AddNumberItem(NameItem.item1, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            SaveItem.AddNumberItem(NameItem.item2, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            SaveItem.AddNumberItem(NameItem.item3, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            SaveItem.AddNumberItem(NameItem.item4, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            SaveItem.AddNumberItem(NameItem.item5, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            SaveItem.AddNumberItem(NameItem.item6, Int32.Parse(InAppSettingGcoin.CONSUMABLE_PRODUCT_ID8.Split('x')[0]));
            DisplayTextAllItem.instan.DisplayTextItem(); 
        }
        else if (String.Equals(args.purchasedProduct.definition.id, InAppSettingGcoin.CONSUMABLE_PRODUCT_ID9, StringComparison.Ordinal))
        {
            // The largest pack grants coins and also turns off the full-screen ad, like
            // ads_removal.
            SaveItem.AddCoin(1010000);
            AdMobClass.instan.SetOffShowPhunBanner();
        }

        // Or ... an unknown product has been purchased by this user.
        else
        {
        }
        // Runs for every product, including the item pack and unknown IDs, and needs
        // InAppSettingGcoin.instan to be set.
        StartCoroutine(InAppSettingGcoin.instan.DisplayGcoin(gcoinCurrent));
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }
}
