/*
 * Sets up Unity IAP for five consumable coin packs and connects store events to the coin shop UI.
 * Start calls InitializePurchasing, which registers the product IDs and begins the asynchronous
 * Initialize. The store then calls either OnInitialized, which keeps the controller and copies
 * localized prices into the shop, or OnInitializeFailed. BuyConsumable maps a products value to an
 * ID and starts a purchase. ProcessPurchase later forwards the purchase to the first card of the
 * open store screen. Failure paths hide bgPurchasePop.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public class meIAPController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These IDs are registered with the store builder, and ProcessPurchase compares purchased IDs
    /// against them with exact ordinal matching.
    /// </summary>
    public static string kProductIDConsumable_coinpack_1 = "coinpack_1";
    public static string kProductIDConsumable_coinpack_2 = "coinpack_2";
    public static string kProductIDConsumable_coinpack_3 = "coinpack_3";
    public static string kProductIDConsumable_coinpack_4 = "coinpack_4";
    public static string kProductIDConsumable_coinpack_5 = "coinpack_5";

   
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// These are static, so the initialized store outlives this component. Start skips initializing
    /// again while the controller is set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// The most recent Start overwrites this, so it points at the last instance that started.
    /// </summary>
    public static meIAPController instance;

	void Start () {
        instance = this;	
		if(m_StoreController == null)
        {
            InitializePurchasing();
        }
	}


    public void InitializePurchasing()
    {
        // Prevents a second Initialize. Both store objects are set only in OnInitialized.
        if (IsInitialized())
        {
            return;
        }

        // StandardPurchasingModule selects the store implementation for the current platform.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductIDConsumable_coinpack_1, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coinpack_2, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coinpack_3, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coinpack_4, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable_coinpack_5, ProductType.Consumable);
       

        // Initialize returns at once. The result arrives later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }


    public bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable(products product)
    {
        // Any products value the switch does not list falls back to coinpack_1.
        string productId = kProductIDConsumable_coinpack_1;

        switch (product)
        {
            case products.coinpack_1:
                productId = kProductIDConsumable_coinpack_1;
                break;


            case products.coinpack_2:
                productId = kProductIDConsumable_coinpack_2;
                break;

            case products.coinpack_3:
                productId = kProductIDConsumable_coinpack_3;
                break;

            case products.coinpack_4:
                productId = kProductIDConsumable_coinpack_4;
                break;

            case products.coinpack_5:
                productId = kProductIDConsumable_coinpack_5;
                break;
            }

        BuyProductID(productId);
    }


    void BuyProductID(string productId)
    {
         // If the store is not initialized, or the ID is unknown or not purchasable, no purchase
         // starts and the purchase popup is hidden instead.
         if (IsInitialized())
        {

            // WithID returns null for an ID not registered in InitializePurchasing, and the next
            // check handles that case.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                // This is asynchronous. The outcome comes back later in ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
				UIRoot.root.bgPurchasePop.SetActive(false);
            }
        }
        else
        {
			UIRoot.root.bgPurchasePop.SetActive(false);
        }
    }



    public void RestorePurchases()
    {
		UIRoot.root.iapLoadingIcon.SetActive(true);
        if (!IsInitialized())
        {
			UIRoot.root.bgPurchasePop.SetActive(false);
            return;
        }
    }


    //  
    // --- IStoreListener
    //
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // This must follow both assignments, because getListOfProduct reads
        // m_StoreController.products.
        getListOfProduct();
    }


    /// <summary>
    /// The store stays uninitialized, so later BuyProductID calls take the not-initialized path and
    /// only hide the popup.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
		UIRoot.root.bgPurchasePop.SetActive(false);
    }


    /// <summary>
    /// The branch depends on coinShop.uiName. "menuStore" credits through uiShopCard[0] and
    /// "ingameStore" through inGameShopCard[0], each after comparing the purchased ID by exact
    /// ordinal equality.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.

        if (meGameManager.instance.coinShop.uiName == "menuStore")
        {
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_1, StringComparison.Ordinal))
            {
                meGameManager.instance.coinShop.uiShopCard[0].onPurchaseSucessCheck(products.coinpack_1);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_2, StringComparison.Ordinal))
            {
                meGameManager.instance.coinShop.uiShopCard[0].onPurchaseSucessCheck(products.coinpack_2);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_3, StringComparison.Ordinal))
            {
                meGameManager.instance.coinShop.uiShopCard[0].onPurchaseSucessCheck(products.coinpack_3);
            }

            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_4, StringComparison.Ordinal))
            {
                meGameManager.instance.coinShop.uiShopCard[0].onPurchaseSucessCheck(products.coinpack_4);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_5, StringComparison.Ordinal))
            {
                meGameManager.instance.coinShop.uiShopCard[0].onPurchaseSucessCheck(products.coinpack_5);
            }
		}


		if (meGameManager.instance.coinShop.uiName == "ingameStore")
		{
			if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_1, StringComparison.Ordinal))
			{
				meGameManager.instance.coinShop.inGameShopCard[0].onPurchaseSucessCheck(products.coinpack_1);
			}
			else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_2, StringComparison.Ordinal))
			{
				meGameManager.instance.coinShop.inGameShopCard[0].onPurchaseSucessCheck(products.coinpack_2);
			}
			else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_3, StringComparison.Ordinal))
			{
				meGameManager.instance.coinShop.inGameShopCard[0].onPurchaseSucessCheck(products.coinpack_3);
			}

			else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_4, StringComparison.Ordinal))
			{
				meGameManager.instance.coinShop.inGameShopCard[0].onPurchaseSucessCheck(products.coinpack_4);
			}
			else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_coinpack_5, StringComparison.Ordinal))
			{
				meGameManager.instance.coinShop.inGameShopCard[0].onPurchaseSucessCheck(products.coinpack_5);
			}
		}


        // Complete tells Unity IAP the transaction is finished, so the consumable is not delivered
        // again on a later launch.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Every failure reason, a user cancel included, only hides the popup.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
		UIRoot.root.bgPurchasePop.SetActive(false);

    }



    public void getListOfProduct()
    {
        // Walks every product the store returned and copies prices into newCoinPack slots 0 to 4
        // in coinpack order. localizedPrice is narrowed from decimal to float.
        foreach (Product item in m_StoreController.products.all)
        {
            float cost = (float)(item.metadata.localizedPrice);
            string localizedPriceString = item.metadata.localizedPriceString;

            // Contains is a substring test, unlike the exact match in ProcessPurchase.
            if (item.definition.id.Contains("coinpack_1"))
            {
                meGameManager.instance.coinShop.newCoinPack[0].coinCost = cost;
                meGameManager.instance.coinShop.newCoinPack[0].typeOfCoinPack = products.coinpack_1;
            }

            if (item.definition.id.Contains("coinpack_2"))
            {
                meGameManager.instance.coinShop.newCoinPack[1].coinCost = cost;
                meGameManager.instance.coinShop.newCoinPack[1].typeOfCoinPack = products.coinpack_1;
            }

            if (item.definition.id.Contains("coinpack_3"))
            {
                meGameManager.instance.coinShop.newCoinPack[2].coinCost = cost;
                meGameManager.instance.coinShop.newCoinPack[2].typeOfCoinPack = products.coinpack_1;
            }

            if (item.definition.id.Contains("coinpack_4"))
            {
                meGameManager.instance.coinShop.newCoinPack[3].coinCost = cost;
                meGameManager.instance.coinShop.newCoinPack[3].typeOfCoinPack = products.coinpack_1;
            }

            if (item.definition.id.Contains("coinpack_5"))
            {
                meGameManager.instance.coinShop.newCoinPack[4].coinCost = cost;
                meGameManager.instance.coinShop.newCoinPack[4].typeOfCoinPack = products.coinpack_1;
            }
        }
    }


}
