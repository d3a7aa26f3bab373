/*
 * Connects Unity IAP to the shop items. Start registers each IAPItem's product id and type with
 * the store, and OnInitialized stores the controller and writes the localized prices onto the
 * matching item labels. Button clicks reach BuyProductID, and the store later calls
 * ProcessPurchase, which fires OnSuccess on every item whose id matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine;

public class IAP : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The controller and provider are static, so they outlive this component, and a later IAP
    /// instance skips initialization once they are set.
    /// </summary>
    private static IStoreController m_StoreController;         
    private static IExtensionProvider m_StoreExtensionProvider; 

    public static Dictionary<string, string> prices;

    public static IAP instance;

    public IAPItem[] items;

    void Start()
    {
        instance = this;
        // Initialization is only requested while no controller has been received yet.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Each item registers its id, and the store's configuration builder collects them all for
        // UnityPurchasing.Initialize.
        foreach (var item in items)
        {
            builder.AddProduct(item.productId, item.productType);
        }

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyProductID(string productId)
    {
        try
        {
            // Purchases are refused until OnInitialized has stored both the controller and the
            // extension provider.
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                // Product ids that are unknown to the store, or not currently purchasable, are
                // logged and ignored.
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is only attempted on iPhone and macOS players, through the Apple store
        // extension. Its callback reports only whether the request itself succeeded.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

    // Items are matched to store products by id. An item without a matching product keeps its
    // existing label text.
    foreach(var item in items)
        {
            foreach (Product product in controller.products.all)
            {
                if (item.productId == product.definition.id)
                {
                    item.priceLabel.text = product.metadata.localizedPriceString;
                }
            }
        }
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Every item with the purchased id runs its OnSuccess, so two items that share an id both
    /// fire. Returning Complete tells the store that the purchase has been handled.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        var pid = args.purchasedProduct.definition.id;

        foreach (var item in items)
        {

            if (item.productId == pid)
            {
                item.OnSuccess.Invoke();
            }
        }
       
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
