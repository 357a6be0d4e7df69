/*
 * Drives the revive popup: it offers a rewarded ad or a coin payment to continue, with a
 * countdown. Show and ShowRoot set the ad button from whether an ad is loaded and unused this
 * session and start the countdown; Show also switches the game into the Revive state. Update
 * counts down from _time, and once past zero TimeCompleted routes to the mission report or result
 * screen. A finished ad or a successful payment runs coinMenu, which restores the in-game HUD and
 * state, hides the popup and then revives the player. Each revive raises reviveTry, and with it
 * the price 500×(2×reviveTry+1).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class meRevivePlayer : UIBaseProperty
{
    #region DECLARING VARIABLE
    /// <summary>
    /// The ad icon gets WatchAds when an ad can be offered and Out otherwise; the two button
    /// animators get In on each tap.
    /// </summary>
    [Header("------------Button Animation-----------")]
    public Animator watchAdsIcon;
    public Animator watchAdsButtonAnim;
    public Animator coinButtonAnim;


    [Header("---------------------------------------")]
    [SerializeField]
    private mePlayer player;
    [SerializeField]
    private Transform watchAdToRevivePanel;
    [SerializeField]
    private Transform dummyAdPanel;
    [SerializeField]
    private int _coinsToRevive;

    meGameDataManager gameDataManager;

    public GameObject reviveParticle;

    [SerializeField]
    private Text _timeText;
    [SerializeField]
    private float _time = 4f;
    public Text _requiredCoin;
    public Button watchAdsButton;
    public Button spendCoinButton;
    public Text totalCoin;

    /// <summary>
    /// Seconds elapsed in the current countdown; set back to 0 whenever the countdown starts or
    /// completes.
    /// </summary>
    [HideInInspector]
    private float timer;
    [HideInInspector]
    public bool timerStarted;
    [HideInInspector]
    public bool shopClose;
    [HideInInspector]
    public bool showMission;

    /// <summary>
    /// Whole seconds left, truncated from _time minus timer; SpendCoins acts only while it is above
    /// 0, and WatchAd shows an ad only while it is above 1.
    /// </summary>
    int timeToPrint = 0;

    //Ad in session
    public bool adWatchedInSession = false;

    /// <summary>
    /// Blocks a second coin charge after one succeeds; cleared in Show and when falling back to the
    /// shop.
    /// </summary>
    public bool spendCoinClick;

    #endregion
    #region RESET MENU
    public void watchAdsAvliable()
    {
        if (!adWatchedInSession)
        {
            watchAdsButton.interactable = true;
            watchAdsIcon.SetTrigger("WatchAds");
        }
        else
        {
            watchAdsButton.interactable = false;
            watchAdsIcon.SetTrigger("Out");
        }
    }
    /// <summary>
    /// Clears the session ad flag, leaves only the coin button usable and restarts the countdown
    /// 0.7 s later through showReviveMenu.
    /// </summary>
    public void adsFailed()
    {
        adWatchedInSession = false;
        watchAdsButton.interactable = false;
        watchAdsIcon.SetTrigger("Out");
        spendCoinButton.interactable = true;
        StartCoroutine("showReviveMenu");
    }
    public void internetUnable()
    {
        watchAdsButton.interactable = true;
        spendCoinButton.interactable = true;
        watchAdsIcon.SetTrigger("Out");
    }
    /// <summary>
    /// Halts the countdown, revives through coinMenu, marks the ad as used, counts one more revive
    /// try and requests the next rewarded video.
    /// </summary>
    public void adsCompleted()
    {
        timerStarted = false;
        StartCoroutine("coinMenu");
        adWatchedInSession = true;
        watchAdsButton.interactable = false;
        spendCoinButton.interactable = false;
        watchAdsIcon.SetTrigger("Out");
        meGameManager.instance.reviveTry++;
        RewardedVideo.instance.RequestRewardedVideo();
        Debug.Log("ADMOB : Ads Closed");
    }
    void Start()
    {
        gameDataManager = meGameDataManager.Instance;
        timerStarted = false;
        timer = 0;
    }
    #endregion
    #region BUTTON ACTION
    public void ShowReviveOption()
    {
        watchAdToRevivePanel.gameObject.SetActive(true);
        dummyAdPanel.gameObject.SetActive(false);
    }



    public void WatchAd()
    {
        // isAnyButtonClicked keeps a tap from being handled twice; ButtonClicked is called on both
        // paths below.
        if (!meGameManager.instance.isAnyButtonClicked)
        {

            watchAdsButtonAnim.SetTrigger("In");
            // With one second or less left, or an ad already used, no ad is shown: the ad button
            // is disabled and the countdown kept running so coins stay available.
            if (timeToPrint > 1 && !adWatchedInSession)
            {
                RewardedVideo.instance.ShowAds(RewardType.Revive);
                watchAdsButton.interactable = false;
                spendCoinButton.interactable = false;
                watchAdsIcon.SetTrigger("Out");
                adWatchedInSession = true;
                Debug.Log("ADMOB : Ads Clicked");
            }
            else
            {
                timerStarted = true;
                watchAdsButton.interactable = false;
                spendCoinButton.interactable = true;
                watchAdsIcon.SetTrigger("Out");
            }
            meGameManager.instance.ButtonClicked();
        }
    }

    public void SpendCoins()
    {
        coinButtonAnim.SetTrigger("In");
        // Banked coins plus this run's coins. Price by reviveTry: 0 gives 500, 1 gives 1500, 2
        // gives 2500.
        int availableCoins = meGameManager.instance._totalCoins + meGameManager.instance.sessionCoinValue;
        if (timeToPrint > 0)
        {
            // Banked coins alone cover the price, so only _totalCoins is charged.
            if (meGameManager.instance._totalCoins >= 500 * ((2 * meGameManager.instance.reviveTry) + 1))
            {
                if (!meGameManager.instance.isAnyButtonClicked)
                {

                    if (!spendCoinClick)
                    {

                        meGameManager.instance._totalCoins = meGameManager.instance._totalCoins - (500 * ((2 * meGameManager.instance.reviveTry) + 1));
                        meGameManager.instance.checkSpendCoinMission(500 * ((2 * meGameManager.instance.reviveTry) + 1));
                        meGameManager.instance.reviveTry++;

                        StartCoroutine("coinMenu");
                        spendCoinClick = true;

                    }
                    meGameManager.instance.ButtonClicked();

                }

            }
            else if (availableCoins >= 500 * ((2 * meGameManager.instance.reviveTry) + 1))
            {
                if (!meGameManager.instance.isAnyButtonClicked)
                {
                    if (!spendCoinClick)
                    {
                        availableCoins = availableCoins - (500 * ((2 * meGameManager.instance.reviveTry) + 1));
                        meGameManager.instance.checkSpendCoinMission(500 * ((2 * meGameManager.instance.reviveTry) + 1));
                        meGameManager.instance.reviveTry++;
                        StartCoroutine("coinMenu");
                        spendCoinClick = true;

                        meGameManager.instance.sessionCoinValue = availableCoins;
                        meGameManager.instance._totalCoins = 0;
                        meGameManager.instance.UpdateUI();
                        availableCoins = 0;

                    }
                    meGameManager.instance.ButtonClicked();

                }

            }
            else
            {
                spendCoinClick = false;
                timerStarted = false;
                shopClose = false;
                HideRoot();
                UIPopups.root.inLevelShopManager.uiName = "revive";
                UIPopups.root.notEnoughCoinManager.Show();


            }

        }
    }
    /// <summary>
    /// Realtime waits run regardless of Time.timeScale. HUD, game state and background are restored
    /// first, the revive is scheduled 0.2 s later, then the popup hides.
    /// </summary>
    IEnumerator coinMenu()
    {
        yield return new WaitForSecondsRealtime(.1f);
        UIRoot.root.hud.showInGameHUD();
        meGameManager.instance.gameState = meGameManager.GameState.InGame;
        UIRoot.root.isInGame = true;
        UIRoot.root.bgInGame.SetActive(false);
        UIRoot.root.bgBlur.enabled = false;
        UIRoot.root.hud.coinText.text = meGameManager.instance.sessionCoinValue.ToString();
        StartCoroutine("revivePlayer");
        Hide();
    }
    IEnumerator revivePlayer()
    {
        yield return new WaitForSecondsRealtime(.2f);
        meGameManager.instance.mePlayerController.RevivePlayer();
    }

    public void AdCompletedClose()
    {
        dummyAdPanel.gameObject.SetActive(false);
        watchAdToRevivePanel.gameObject.SetActive(true);
        UIRoot.root.hud.showInUIHUD();
        UIRoot.root.revive.HideRoot();

    }
    #endregion
    #region OPTION IN ACTION
    /// <summary>
    /// _timeText is written before timeToPrint is recomputed, so it shows last frame's value unless
    /// a branch overwrites it. With _time 4, timeToPrint is 3 during the first second and reaches 0
    /// at 3 s; the int cast truncates toward zero, so it stays 0 until 5 s, showing "TIME UP!" for
    /// two seconds before TimeCompleted.
    /// </summary>
    private void Update()
    {
        if (timerStarted)
        {
            _timeText.text = timeToPrint.ToString();
            timer += Time.deltaTime;
            timeToPrint = (int)(_time - timer);
            if (timeToPrint > 0)
            {
                _timeText.text = timeToPrint.ToString();
            }
            else if (timeToPrint == 0)
            {
                watchAdsButton.interactable = false;
                spendCoinButton.interactable = false;
                watchAdsIcon.SetTrigger("Out");
                _timeText.text = "TIME UP!";
            }
            else
            {
                TimeCompleted();
            }
        }
    }
    #endregion
    private void TimeCompleted()
    {
        timerStarted = false;
        timer = 0;

        StartCoroutine("hideReviveOnTimeUp");
    }

    #region BASE METHODES
    public override void Show()
    {
        base.Show();

        // The ad is offered only if none was watched this session and one is loaded.
        if (!adWatchedInSession && RewardedVideo.instance.isAdLoaded())
        {
            watchAdsButton.interactable = true;
            watchAdsIcon.SetTrigger("WatchAds");
        }
        else
        {
            watchAdsButton.interactable = false;
            watchAdsIcon.SetTrigger("Out");
        }

        UIRoot.root.checkForAdsAvliable();
        meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;
        spendCoinClick = false;
        meGameManager.instance.gameState = meGameManager.GameState.Revive;
        UIRoot.root.hud.coinText.text = meGameManager.instance.sessionCoinValue.ToString();
        totalCoin.text = meGameManager.instance._totalCoins.ToString();
        UIRoot.root.isInGame = false;
        spendCoinButton.interactable = true;
        // Registers the popup with UI navigation and shows the current price; the countdown starts
        // 0.7 s later in showReviveMenu.
        UIRoot.root.AddNavigations(UIRoot.root.revive.gameObject);
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        _requiredCoin.text = (500 * ((2 * meGameManager.instance.reviveTry) + 1)).ToString();
        animatorRoot.GetComponent<Animator>().SetTrigger("In");
        StartCoroutine("showReviveMenu");

    }
    IEnumerator showReviveMenu()
    {
        yield return new WaitForSecondsRealtime(0.7f);
        timerStarted = true;
        timer = 0;
    }
    /// <summary>
    /// Plays Out and re-enables the ad button; the base Hide runs 0.2 s later by name through
    /// Invoke.
    /// </summary>
    public override void Hide()
    {
        timerStarted = false;
        watchAdsButton.interactable = true;
        root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("hideReviveMenu", 0.2f);
        UIRoot.root.bgInGame.SetActive(false);
        UIRoot.root.bgBlur.enabled = false;
    }
    void hideReviveMenu()
    {
        base.Hide();
    }
    /// <summary>
    /// Uses a scaled wait, unlike the realtime waits elsewhere, so a Time.timeScale of 0 would hold
    /// it.
    /// </summary>
    IEnumerator hideReviveOnTimeUp()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.1f);
        HideRoot();
        // The player controller decides between the mission report and the result screen; each
        // target replaces this popup in navigation and is shown.
        if (meGameManager.instance.mePlayerController.isShowMissionMenu())
        {
            Invoke("showMissionMenu", 0);
        }
        else
        {
            Invoke("showResultMenu", 0);
        }
    }
    public override void HideRoot()
    {
        timerStarted = false;
        watchAdsButton.interactable = true;
        base.HideRoot();
    }
    void showMissionMenu()
    {
        UIRoot.root.ReplaceNavigationFromTo(gameObject, UIPopups.root.missionReportPop.gameObject);
        UIPopups.root.missionReportPop.Show();
    }
    void showResultMenu()
    {
        UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.result.gameObject);
        UIRoot.root.result.Show();
    }
    /// <summary>
    /// Unlike Show, it starts the countdown at once and leaves spendCoinClick, the game state and
    /// the price text as they were.
    /// </summary>
    public override void ShowRoot()
    {
        base.ShowRoot();
        if (!adWatchedInSession && RewardedVideo.instance.isAdLoaded())
        {
            watchAdsButton.interactable = true;
            watchAdsIcon.SetTrigger("WatchAds");
        }
        else
        {
            watchAdsButton.interactable = false;
            watchAdsIcon.SetTrigger("Out");
        }

        UIRoot.root.checkForAdsAvliable();
        meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;
        UIRoot.root.isInGame = false;
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        timer = 0;
        timerStarted = true;
    }
    #endregion
}
