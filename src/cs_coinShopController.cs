/*
 * Data holder for the coin shop. It keeps a list of coin packs, each with a name, product type,
 * description, cost and quantity, and the UI lists for both the main store and the in-game store.
 */
using Firebase.Analytics;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cs_coinShopController : MonoBehaviour
{
    [Serializable]
    public class coinData
    {
        public string coinPackName;

        public products typeOfCoinPack;

        public string coinPackDescription;

        public float coinCost;

        /// <summary>
        /// Kept as text rather than as a number.
        /// </summary>
        public string purchaseQuantity;
    }

    public int extraCoinValue;

    [Header("------------PopUp Message-----------")]
    public Text popUpText;

    public string uiName;

    [Header("-----------Store Data-----------")]
    public List<cs_coinShopController.coinData> newCoinPack = new List<cs_coinShopController.coinData>();

    /// <summary>
    /// Each store section keeps its price texts, reward texts, cards and buttons in separate lists.
    /// </summary>
    [Header("-----------UI Store-----------")]
    public List<Text> priceText = new List<Text>();

    public List<Text> rewardText = new List<Text>();

    public List<UIShop> uiShopCard = new List<UIShop>();

    public List<Button> uiBuyButton = new List<Button>();

    [Header("------------In Game Store-----------")]
    public List<Text> priceTextInGameStore = new List<Text>();

    public List<Text> rewardTextInGameStore = new List<Text>();

    public List<UIShop> inGameShopCard = new List<UIShop>();

    public List<Button> inGamebuyButton = new List<Button>();
}
