/*
 * Runs the store screen and its three tabs: helmets, power-ups and the coin shop. currentIndex and
 * lastIndex (0, 1, 2) track which tab is selected and which was shown before. A tab change sends
 * the old window Out at once and brings the new one In after a delay. Show puts the game into the
 * Store state, selects the helmet tab, marks the coin shop as "menuStore" and refreshes its cards.
 * Ad callbacks toggle the watch-ad button and its icon animation. The exit coroutines reset the
 * open window, play the root Out animation and hand control back to the menu or result screen,
 * depending on uiName.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIStore : UIBaseProperty
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static UIStore storeInstance;
    public GameObject helmetTap;
    public GameObject powerUpTap;
    public GameObject coinShopTap;
    public GameObject helmetWindow;
    public GameObject powerUpWindow;
    public GameObject coinShopWindow;
    public GameObject backButton;
    public GameObject watchAdButton;
    public Sprite buttonTapSprite;
    public Sprite normalSprite;
    public Animator watchAdIconAnim;
    public Animator watchAdButtonAnim;
    public GameObject[] playerHelmet;
    public GameObject[] helmetInfo;
    public Text[] helmetDescription;
    public GameObject[] buyButton;
    public UIStore.window activeWindow;
    public Text[] coinText;
    [HideInInspector]
    public string uiName;
    public GameObject[] coinShopElement;
    public Button watchAdsButton;
    /// <summary>
    /// Tab indices: 0 is helmets, 1 is power-ups, 2 is the coin shop. lastIndex is the tab that was
    /// showing before the latest tab click.
    /// </summary>
    private int lastIndex;
    private int currentIndex;
    public GameObject startPos;
    public GameObject endPostion;
    public GameObject coinParticle;
    private UIStore.window currentWindow;
    /// <summary>
    /// Duration in seconds of the coin particle's move in LerpObject.
    /// </summary>
    private float timeOfTravel = 3f;
    private float currentTime;
    private float normalizedValue;
    /// <summary>
    /// Local position of startPos taken in Start and restored on every Show, so each visit starts
    /// the coin from the same place.
    /// </summary>
    private Vector3 startPosOfCoin;

    public static event UIStore.coinUpdate coinValueChange;

    /// <summary>
    /// On a failed ad the button is disabled. When the internet is unavailable it stays enabled.
    /// Both hide the ad icon.
    /// </summary>
    public void adsFailed()
    {
        this.watchAdsButton.interactable = false;
        this.watchAdIconAnim.SetTrigger("Out");
    }

    public void internetUnable()
    {
        this.watchAdsButton.interactable = true;
        this.watchAdIconAnim.SetTrigger("Out");
    }

    private void adsOpened()
    {
        UnityEngine.Debug.Log("ADMOB : Ads Open");
    }

    public void watchAdsAvliable()
    {
        this.watchAdsButton.interactable = true;
        this.watchAdIconAnim.SetTrigger("WatchAds");
    }

    /// <summary>
    /// After an ad closes, the button is re-enabled and the next rewarded video is requested right
    /// away.
    /// </summary>
    public void adsCompleted()
    {
        this.watchAdsButton.interactable = true;
        this.watchAdIconAnim.SetTrigger("Out");
        RewardedVideo.instance.RequestRewardedVideo();
        UnityEngine.Debug.Log("ADMOB : Ads Closed");
    }

    /// <summary>
    /// Raises coinValueChange directly. At least one subscriber must be attached first; with none,
    /// the event is null and the call throws NullReferenceException.
    /// </summary>
    public void updateCoin()
    {
        UIStore.coinValueChange();
    }

    private void Awake()
    {
        UIStore.storeInstance = this;
    }

    private void Start()
    {
        this.startPosOfCoin = this.startPos.transform.localPosition;
    }

    /// <summary>
    /// The watch-ad button starts enabled only if a rewarded ad is already loaded. Both indices are
    /// reset to 0, so the helmet tab is selected on every visit.
    /// </summary>
    public override void Show()
    {
        this.startPos.transform.localPosition = this.startPosOfCoin;
        base.Show();
        this.powerUpWindow.GetComponent<Animator>().SetTrigger("Default");
        this.coinShopWindow.GetComponent<Animator>().SetTrigger("Default");
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        this.animatorRoot.GetComponent<Animator>().SetTrigger("In");
        if (RewardedVideo.instance.isAdLoaded())
        {
            this.watchAdsButton.interactable = true;
            this.watchAdIconAnim.SetTrigger("WatchAds");
        }
        else
        {
            this.watchAdsButton.interactable = false;
            this.watchAdIconAnim.SetTrigger("Out");
        }
        UIRoot.root.checkForAdsAvliable();
        this.currentIndex = 0;
        this.lastIndex = 0;
        meGameManager.instance.gameState = meGameManager.GameState.Store;
        this.StartCoroutine("startStore");
        // uiName must be set before the loop, because setShopData on each card picks its label
        // lists from this value.
        meGameManager.instance.coinShop.uiName = "menuStore";
        for (int index = 0; index < meGameManager.instance.coinShop.inGameShopCard.Count; ++index)
            meGameManager.instance.coinShop.inGameShopCard[index].setShopData();
        UIRoot.root.isInGame = false;
    }

    /// <summary>
    /// Uses scaled-time waits. After 0.1 s it highlights the helmet tab (scale 1.2 and the tap
    /// sprite) and refreshes the helmet UI for index 0. After another 0.2 s it slides the helmet
    /// panel in and shows the coin HUD.
    /// </summary>
    private IEnumerator startStore()
    {
        yield return new WaitForSeconds(0.1f);
        this.helmetTap.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
        UIRoot.root.uiHelmet.checkPlayerUnlock(0);
        this.helmetTap.GetComponent<Image>().sprite = this.buttonTapSprite;
        this.animatorRoot.GetComponent<Animator>().SetTrigger("Helmet");
        UIRoot.root.uiHelmet.updateUI();
        UIRoot.root.uiHelmet.checkActiveButton(0);
        yield return new WaitForSeconds(0.2f);
        UIRoot.root.uiHelmet.GetComponent<Animator>().SetTrigger("In");
        UIRoot.root.hud.coinPanelHUD.SetActive(true);
        UIRoot.root.hud.showInUIHUD();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void HideRoot()
    {
        base.HideRoot();
    }

    public override void ShowRoot()
    {
        base.ShowRoot();
        UIRoot.root.checkForAdsAvliable();
    }

    /// <summary>
    /// Clicking the tab that is already active only highlights it again and re-triggers the root
    /// animator; the window swap runs only when lastIndex differs.
    /// </summary>
    public void OnHelmetsTabClicked()
    {
        if (meGameManager.instance.isAnyButtonClicked)
            return;
        this.currentIndex = 0;
        this.helmetTap.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
        this.helmetTap.GetComponent<Image>().sprite = this.buttonTapSprite;
        this.animatorRoot.GetComponent<Animator>().SetTrigger("Helmet");
        if (this.lastIndex != 0)
        {
            UIRoot.root.uiHelmet.buyPanel.gameObject.SetActive(true);
            UIRoot.root.uiHelmet.playerInfoPanel.gameObject.SetActive(false);
            UIRoot.root.uiHelmet.updateCharacterCoinValue();
            meGameManager.instance.UpdateUIForStoreValue();
            // Example: on the coin shop (lastIndex 2), clicking helmets resets the coin tab's
            // scale and sprite and sends its window Out. The helmet window comes In 0.5 s later,
            // and lastIndex becomes 0.
            this.onCheckPreviousWindow(this.lastIndex);
            // Invoke runs by name and reads currentIndex when it fires. If another tab is clicked
            // within the delay, the later tab's window is the one that enters.
            this.Invoke("onCheckCurrentWindow", 0.5f);
        }
        this.lastIndex = this.currentIndex;
        meGameManager.instance.ButtonClicked();
    }

    public void OnPowerUpsTabClicked()
    {
        if (meGameManager.instance.isAnyButtonClicked)
            return;
        this.currentIndex = 1;
        this.powerUpTap.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
        this.powerUpTap.GetComponent<Image>().sprite = this.buttonTapSprite;
        this.animatorRoot.GetComponent<Animator>().SetTrigger("PowerUp");
        if (this.lastIndex != 1)
        {
            UIRoot.root.uiHelmet.playerInfoPanel.gameObject.SetActive(false);
            meGameManager.instance.UpdateUIForStoreValue();
            this.onCheckPreviousWindow(this.lastIndex);
            this.Invoke("onCheckCurrentWindow", 0.4f);
        }
        this.lastIndex = this.currentIndex;
        meGameManager.instance.ButtonClicked();
    }

    public void OnShopTabClicked()
    {
        if (meGameManager.instance.isAnyButtonClicked)
            return;
        this.currentIndex = 2;
        this.coinShopTap.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
        this.coinShopTap.GetComponent<Image>().sprite = this.buttonTapSprite;
        this.animatorRoot.GetComponent<Animator>().SetTrigger("Shop");
        if (this.lastIndex != 2)
        {
            UIRoot.root.uiHelmet.playerInfoPanel.gameObject.SetActive(false);
            this.onCheckPreviousWindow(this.lastIndex);
            this.Invoke("onCheckCurrentWindow", 0.4f);
        }
        this.lastIndex = this.currentIndex;
        meGameManager.instance.ButtonClicked();
    }

    /// <summary>
    /// The parameter hides the lastIndex field. Values other than 0, 1 or 2 change nothing.
    /// </summary>
    private void onCheckPreviousWindow(int lastIndex)
    {
        if (lastIndex == 0)
        {
            this.helmetWindow.GetComponent<Animator>().SetTrigger("Out");
            this.helmetTap.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.helmetTap.GetComponent<Image>().sprite = this.normalSprite;
        }
        else if (lastIndex == 1)
        {
            this.powerUpWindow.GetComponent<Animator>().SetTrigger("Out");
            this.powerUpTap.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.powerUpTap.GetComponent<Image>().sprite = this.normalSprite;
        }
        else
        {
            if (lastIndex != 2)
                return;
            this.coinShopWindow.GetComponent<Animator>().SetTrigger("Out");
            this.coinShopTap.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.coinShopTap.GetComponent<Image>().sprite = this.normalSprite;
        }
    }

    private void onCheckCurrentWindow()
    {
        if (this.currentIndex == 0)
            this.helmetWindow.GetComponent<Animator>().SetTrigger("In");
        else if (this.currentIndex == 1)
        {
            this.powerUpWindow.GetComponent<Animator>().SetTrigger("In");
        }
        else
        {
            if (this.currentIndex != 2)
                return;
            this.coinShopWindow.GetComponent<Animator>().SetTrigger("In");
        }
    }

    /// <summary>
    /// Plays the ExtraCoins ad and disables the button until an ad callback re-enables it. The coin
    /// particle is moved to startPos.
    /// </summary>
    public void OnWatchAdButtonClicked()
    {
        if (meGameManager.instance.isAnyButtonClicked)
            return;
        this.watchAdButtonAnim.SetTrigger("In");
        RewardedVideo.instance.ShowAds(RewardType.ExtraCoins);
        this.watchAdsButton.interactable = false;
        this.watchAdIconAnim.SetTrigger("Out");
        this.coinParticle.transform.position = this.startPos.transform.position;
        UnityEngine.Debug.Log("ADMOB : Ads Clicked");
        meGameManager.instance.ButtonClicked();
    }

    private void adButtonClick()
    {
        UIPopups.root.uiAdManager.lastUIName = "store";
        UIPopups.root.uiAdManager.ShowRoot();
        UIPopups.root.backPanel.SetActive(true);
    }

    public void OnBackButtonClicked()
    {
        this.StartCoroutine("hideStore");
    }

    /// <summary>
    /// Resets the open window, waits 0.2 s, plays root Out and waits 0.3 s. Then it returns to the
    /// menu, restoring the main-menu background and turning off blur, or to the result screen. Any
    /// other uiName only hides the store.
    /// </summary>
    private IEnumerator hideStore()
    {
        this.resetUIOnExit();
        yield return new WaitForSeconds(0.2f);
        this.animatorRoot.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.3f);
        if (this.uiName == "Menu")
        {
            UIRoot.root.backGround.enabled = false;
            UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
            UIRoot.root.bgBlur.enabled = false;
            UIRoot.root.menu.ShowRoot();
        }
        else if (this.uiName == "Result")
        {
            UIRoot.root.result.ShowRoot();
        }
        this.Hide();
    }

    /// <summary>
    /// The root Out animation starts at once. The coroutine resets the windows after 0.2 s and
    /// hides after 0.3 s more, without touching the background.
    /// </summary>
    public void OnInGameBackButton()
    {
        this.animatorRoot.GetComponent<Animator>().SetTrigger("Out");
        this.StartCoroutine("hideInGameStore");
    }

    /// <summary>
    /// Resets the windows, hides after 0.3 s, then restores the main-menu background and turns off
    /// blur.
    /// </summary>
    private IEnumerator hideStoreFromResult()
    {
        this.resetUIOnExit();
        yield return new WaitForSeconds(0.3f);
        this.Hide();
        UIRoot.root.backGround.enabled = false;
        UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
        UIRoot.root.bgBlur.enabled = false;
    }

    private IEnumerator hideInGameStore()
    {
        yield return new WaitForSeconds(0.2f);
        this.resetUIOnExit();
        yield return new WaitForSeconds(0.3f);
        this.Hide();
    }

    /// <summary>
    /// Only the window for currentIndex is sent Out. The helmet case also closes the helmet info
    /// panel. The power-up and coin-shop cases also restore their tab's scale and sprite.
    /// </summary>
    private void resetUIOnExit()
    {
        if (this.currentIndex == 0)
        {
            UIRoot.root.uiHelmet.hideInfoPanel();
            this.helmetWindow.GetComponent<Animator>().SetTrigger("Out");
        }
        if (this.currentIndex == 1)
        {
            this.powerUpWindow.GetComponent<Animator>().SetTrigger("Out");
            this.powerUpTap.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.powerUpTap.GetComponent<Image>().sprite = this.normalSprite;
        }
        else
        {
            if (this.currentIndex != 2)
                return;
            this.coinShopWindow.GetComponent<Animator>().SetTrigger("Out");
            this.coinShopTap.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            this.coinShopTap.GetComponent<Image>().sprite = this.normalSprite;
        }
    }

    /// <summary>
    /// Each frame currentTime grows by deltaTime and is divided by timeOfTravel. After 1.5 s of a 3
    /// s travel, for example, the coin sits halfway. Start and end positions are read every frame,
    /// so moving targets are followed. Once currentTime passes timeOfTravel the particle is
    /// deactivated.
    /// </summary>
    private IEnumerator LerpObject()
    {
        while (this.currentTime <= this.timeOfTravel)
        {
            this.currentTime += Time.deltaTime;
            this.normalizedValue = this.currentTime / this.timeOfTravel;
            this.coinParticle.transform.position = Vector3.Lerp(this.startPos.transform.position, this.endPostion.transform.position, this.normalizedValue);
            yield return null;
        }
        this.coinParticle.SetActive(false);
    }

    public delegate void coinUpdate();

    public enum window
    {
        HELMETSCREEN,
        POWERUPSCREEN,
        COINSHOPSCREEN,
    }
}
