/*
 * Each coin-pack card starts a store purchase when tapped, fills the price and reward labels of
 * the current store, and handles a successful purchase. The purchase runs only when the IAP
 * controller exists and is initialized and the internet is reachable; otherwise a failure status
 * goes to RewardedVideo and the purchase visuals are turned off.
 * meGameManager.instance.coinShop.uiName is shared state, set to "menuStore" or "ingameStore" by
 * the screen that opened the shop, and it picks which label lists setShopData writes and which
 * branch onPurchaseSucessCheck runs. After a success, the first-purchase analytics check reads
 * firstPurchaseMade before the end of onPurchaseSucessCheck sets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShop : MonoBehaviour
{
    [HideInInspector]
    public string productPrice;
    /// <summary>
    /// Product sent to BuyConsumable when this card is tapped.
    /// </summary>
    public products productID;
    [HideInInspector]
    public string ipurchaseQuantity;

    /// <summary>
    /// Taps are ignored while meGameManager reports a button click in progress. ButtonClicked is
    /// called at the end of both the success and the failure path.
    /// </summary>
    public void OnPuchaseClick()
    {
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            // The casts to UnityEngine.Object make the comparison use Unity's equality operator,
            // so a destroyed controller also counts as missing. bgPurchasePop stays shown as an
            // overlay while the store handles the purchase.
            if ((UnityEngine.Object) meIAPController.instance != (UnityEngine.Object) null && meGameManager.instance.checkInternetAvailability() && meIAPController.instance.IsInitialized())
            {
                meIAPController.instance.BuyConsumable(this.productID);
                UIRoot.root.bgPurchasePop.SetActive(true);
            }
            else
            {
                // Internet is checked a second time to pick the status. No connection reports
                // INTERNET_NOT_AVAILABEL. A missing or uninitialized controller while online
                // reports ERROR.
                if (!meGameManager.instance.checkInternetAvailability())
                {
                    RewardedVideo.instance.VideoAdCallBack(RewardedVideo.VideoAdStatus.INTERNET_NOT_AVAILABEL);
                }
                else
                {
                    RewardedVideo.instance.VideoAdCallBack(RewardedVideo.VideoAdStatus.ERROR);
                }
                // Both store particle objects and the purchase overlay are switched off, so a
                // purchase that never started leaves nothing on screen.
                if (UIRoot.root.mainStoreParticle.activeInHierarchy)
                {
                    UIRoot.root.mainStoreParticle.SetActive(false);
                }
                if (UIRoot.root.inGameStoreParticle.activeInHierarchy)
                {
                    UIRoot.root.inGameStoreParticle.SetActive(false);
                }
                UIRoot.root.bgPurchasePop.SetActive(false);
            }
            meGameManager.instance.ButtonClicked();
        }
    }

    /// <summary>
    /// Copies coinCost and purchaseQuantity of each newCoinPack entry into the label at the same
    /// index. Each loop is bounded by the price-label list, so the reward list and newCoinPack need
    /// at least that many entries. For example, 5 price labels need 5 packs.
    /// </summary>
    public void setShopData()
    {
        if (meGameManager.instance.coinShop.uiName == "menuStore")
        {
            for (int index = 0; index < meGameManager.instance.coinShop.priceText.Count; ++index)
            {
                meGameManager.instance.coinShop.priceText[index].text = meGameManager.instance.coinShop.newCoinPack[index].coinCost.ToString();
                meGameManager.instance.coinShop.rewardText[index].text = meGameManager.instance.coinShop.newCoinPack[index].purchaseQuantity.ToString();
            }
        }
        // When uiName is neither store name, no label is written. uiName holds one value at a
        // time, so at most one of the two loops runs.
        if (!(meGameManager.instance.coinShop.uiName == "ingameStore"))
            return;
        for (int index = 0; index < meGameManager.instance.coinShop.priceTextInGameStore.Count; ++index)
        {
            meGameManager.instance.coinShop.priceTextInGameStore[index].text = meGameManager.instance.coinShop.newCoinPack[index].coinCost.ToString();
            meGameManager.instance.coinShop.rewardTextInGameStore[index].text = meGameManager.instance.coinShop.newCoinPack[index].purchaseQuantity.ToString();
        }
    }

    /// <summary>
    /// Maps the product to a pack index: coinpack_1 is 0 and coinpack_5 is 4. For that pack it logs
    /// the screen event, re-enables the buy button at the index, writes the popup text, credits the
    /// coins, runs the first-purchase check and starts the popup coroutine. purchaseQuantity is
    /// parsed with int.Parse, so it must hold a plain integer; any other text throws and the
    /// remaining steps are skipped.
    /// </summary>
    public void onPurchaseSucessCheck(products product)
    {
        // This revive event is logged whenever the in-level shop's uiName is "revive", whatever
        // product was bought or store was open.
        if (UIPopups.root.inLevelShopManager.uiName == "revive")
            meAnalyticsManager.instance.SetNot_enough_Coins_Purchase_for_reviveEvent(meGameManager.instance.totalBuildingReach.ToString());
        if (meGameManager.instance.coinShop.uiName == "menuStore")
        {
            if (product == products.coinpack_1)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Mini_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[0].interactable = true;
                // Example: if pack 0 has purchaseQuantity "50", the popup reads "Purchase
                // Successful for 50 coins" and UpdateCoins adds 50.
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[0].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[0].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_1);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_2)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Medium_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[1].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[1].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[1].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_2);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_3)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Large_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[2].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[2].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[2].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_3);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_4)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Massive_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[3].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[3].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[3].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_4);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_5)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Jumbo_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[4].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[4].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[4].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_5);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
        }
        // This in-game branch uses the same uiBuyButton, popUpText and newCoinPack fields as the
        // menu-store branch; only the uiName test differs.
        if (meGameManager.instance.coinShop.uiName == "ingameStore")
        {
            if (product == products.coinpack_1)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Mini_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[0].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[0].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[0].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_1);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_2)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Medium_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[1].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[1].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[1].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_2);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_3)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Large_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[2].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[2].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[2].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_3);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_4)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Massive_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[3].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[3].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[3].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                this.checkFirstPurchase(products.coinpack_4);
                this.StartCoroutine("showPurchaseSucessfulPopUp");
            }
            else if (product == products.coinpack_5)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Jumbo_coin_pack_purchased);
                meGameManager.instance.coinShop.uiBuyButton[4].interactable = true;
                meGameManager.instance.coinShop.popUpText.text = "Purchase Successful for " + meGameManager.instance.coinShop.newCoinPack[4].purchaseQuantity + " coins";
                meGameManager.instance.UpdateCoins(int.Parse(meGameManager.instance.coinShop.newCoinPack[4].purchaseQuantity), meGameManager.CoinCollectState.InUI);
                // Only this coinpack_5 path also sets coinCollectState to InUI explicitly after
                // crediting the coins.
                meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InUI;
                // Here the popup coroutine starts before the first-purchase check. The coroutine
                // waits before showing anything, so the check still runs within this call.
                this.StartCoroutine("showPurchaseSucessfulPopUp");
                this.checkFirstPurchase(products.coinpack_5);
            }
        }
        // This is set after every branch, so on the first purchase checkFirstPurchase above still
        // sees false. It is also set when no branch matched the product or the store name.
        meGameManager.instance.firstPurchaseMade = true;
    }

    /// <summary>
    /// Logs the first-purchase event only while firstPurchaseMade is false. This depends on being
    /// called before onPurchaseSucessCheck sets the flag.
    /// </summary>
    private void checkFirstPurchase(products productID)
    {
        if (meGameManager.instance.firstPurchaseMade)
            return;
        meAnalyticsManager.instance.SetFirst_Purchase_MadeEvent(productID.ToString());
    }

    /// <summary>
    /// Started by its string name, so renaming this method stops the popup. WaitForSecondsRealtime
    /// ignores Time.timeScale, so the popup still appears while the game is paused.
    /// </summary>
    private System.Collections.IEnumerator showPurchaseSucessfulPopUp()
    {
        yield return new WaitForSecondsRealtime(0.03f);
        UIPopups.root.uiPurchaseSucessfull.ShowRoot();
    }
}
