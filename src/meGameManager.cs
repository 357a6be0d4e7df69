/*
 * Holds game-wide state and counters, and offers the calls other scripts use for coins, missions,
 * restarts, player activation, time scale and input locking. Awake registers the first instance in
 * the static field and fixes input and frame rate. Start seeds PlayerPrefs defaults and the HUD
 * coin text. The coin methods update _totalCoins or sessionCoinValue, refresh HUD text through
 * UIRoot.root and save the total under "currentScore". They feed progress to missionHandler for
 * missions whose isMissionChange flag is still false. Several actions are deferred with Invoke or
 * a coroutine, so their effect lands after a fixed delay.
 */
using System.Collections;
using UnityEngine;

public class meGameManager : MonoBehaviour
{
    //Enums
    public enum GameState
    {
        Menu,
        InGame,
        Pause,
        Setting,
        Leaderboard,
        MenuLoad,
        NewHelmetUnlock,
        MissionComplete,
        ResultScreen,
        Store,
        Revive,
        GameClose,
        HUD,
        End,
        AdState,
        inHandTut,
        Dead
    }

    public enum CoinCollectState
    {
        None,
        InGame,
        InUI,
        SetTotal
    }

    public enum InternetCheck
    {
        NONE,
        INERNET_NOT_AVALIABLE,
        INTERNET_AVALIABLE
    }

    public InternetCheck checkInternet;

    /// <summary>
    /// Static handle other scripts read. Awake sets it only when it is still null, so the first
    /// manager to wake keeps it.
    /// </summary>
    public static meGameManager instance;
    
    public GameState gameState;
    public CoinCollectState coinCollectState;

    public Transform player;
    public Camera inUICamera = null;
    public Camera mainCamera = null;
    public meCameraController cameraController;
    
    [SerializeField]
    private UI_PlayerTapJumpControl playerJumpControl = null;
    [SerializeField]
    private Color[] floorColors                       = null;

    public bool musicEnable = true;
    public bool soundEnable = true;
    
    /// <summary>
    /// Objects that GotoRoof moves to height 190.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<GameObject> gosToreset;
        
    [Header("----------------------------------Player Data--------------------------")]
    public PlayerData playerData;
    public meSaveData saveData;
    public mePlayer mePlayerController;
    /// <summary>
    /// Raised by ButtonClicked and cleared 0.8 real-time seconds later by InvertButtonClicked.
    /// </summary>
    public bool isAnyButtonClicked = false;

    [Header("-----------------------------------------------------------------------")]
    [Header("--------------------------Refrances------------------------------------")]
    public cs_StoreHelmetController helmetController;
    public cs_StoreHelmetController.Helmet helmet;
    public cs_StoreHelmetController.Helmets playerCurrentHelmet;
    public cs_StorePowerUpController powerUpController;
    public meParachuteOpenTrigger parachuteOpenTrigger;
    public cs_ParachuteCoinManager parachuteCoinManage;
    public cs_MissionController missionController;
    public cs_MissionEventHandler missionHandler;
    public cs_coinShopController coinShop;

    [Header("------------------------------------------------------------------------")]
    [Header("--------------------------------- Data -------------------------------")]
    public int _totalCoins = 0;
    public int reviveTry = 1;
    public int floorCount = 0;
    public int highScoreRecord = 0;
    public int currrentFloor = 0;
    public int DeathByMissile = 0;
    public int DeathByDynamicEnemy = 0;
    public int DeathByFalling = 0;
    public int DeathByLaseFence = 0;
    public int DeathByStaticEnemy = 0;
    public int TotalHostageRescue = 0;
    public int TotalEnemyKilled = 0;
    public int totalStarEarned = 0;
    public int totalRewardValue = 0;
    public int sessionCoinValue = 0;
    public int completedMission = 0;
    public int completedRank = 0;
    public int starValueForRankUp = 0;
    public int starupValue = 0;
    public string currentChunkId;
    public int backlogStarValue = 0;
    public int starIndexValueForStar = 0;
    public bool playerJumpedFirstTime = false;
    public bool playerDiedFirstTime = false;
    public int totalVideoAdsWatched = 0;
    public int totalReviveCount = 0;
    public int totalBuildingReach = 0;
    public int totalCoinSpend = 0;
    public int totalReplayCount = 0;
    public System.DateTime currentDate;
    public bool firstTimePlay = false;
    public int playButtonClick = 0;
    public bool firstPurchaseMade = false;
    public int rankUpCoinValue = 0;
    [Header("-----------------------------------------------------------------------")]
    public bool relaxationAfterRevive = false;
    /// <summary>
    /// False until two seconds after the first RestartGame call. While it is false, RestartGame
    /// does not restart the chunk controller.
    /// </summary>
    public bool nowCallRestart = false;
    public bool isPermissionChecked = false;
    public bool downloadedWelvatiaData = false;
    /// <summary>
    /// Set by RestartGame and cleared by ResetCurrentSession. It gates the per-game coin mission in
    /// UpdateCoins.
    /// </summary>
    public bool currentSessionGoingOn = false;

    [HideInInspector]
    public int hostageRescuedCountInOneSession = 0;
    [HideInInspector]
    public int jetPacksPickedUpCountInOneSession = 0;
    [HideInInspector]
    public int explosiveDestroyedInOneSession = 0;
    [HideInInspector]
    public int enemiesDestroyedInOneSession = 0;
    [HideInInspector]
    public int hitCountByMissileInOneSession = 0;
    [HideInInspector]
    public int floorCountWithoutJetPack = 0;
    [HideInInspector]
    public int floorCountWithoutUsingSinglePowerUp = 0;
    //-----------------------
    //--------------Awake and Start Methods
    private void Awake() {
        if (instance == null) {
            instance = this;
        }
        // Single-touch input and a 30 fps target are applied in Awake, ahead of Start.
        Input.multiTouchEnabled= false;
        Application.targetFrameRate = 30;
    }

    void Start()
    {
        // A fresh PlayerData replaces whatever the inspector held.
        playerData = new PlayerData();
        UIRoot.root.hud.coinText.text = _totalCoins.ToString();
        // These keys are set to 0 only when missing, so values already stored are kept.
        if (!PlayerPrefs.HasKey("storyPlay")) {
            PlayerPrefs.SetInt("storyPlay", 0);
        }
        if (!PlayerPrefs.HasKey("parachuteTut")) {
            PlayerPrefs.SetInt("parachuteTut", 0);
        }
        
        // currentDate is stamped only while firstTimePlay is false. The flag then blocks later
        // stamps on this object.
        if (!firstTimePlay) {
            currentDate = System.DateTime.Now;
            firstTimePlay = true;
        }
    }
    //-----------------------
    //------------- Events
    private void OnEnable() {
        // UIStore.coinValueChange is reached through the type, so it is static. Pairing += here
        // with -= in OnDisable stops the event from calling UpdateUI on a disabled manager.
        UIStore.coinValueChange += UpdateUI;
    }
    private void OnDisable() {
        UIStore.coinValueChange -= UpdateUI;
    }
    //--------------------------

    #region public properties

    private static meGameManager Instance {
        get {
            return instance;
        }
    }

    #endregion
    //-------------
    public void DeactivatePlayer() {
        player.gameObject.SetActive(false);
    }

    //------ Coin Functions -----------
    public void UpdateCoins(int _coins, CoinCollectState coinCollectionType) {
        UIRoot.root.hud.hudCoinIconAnim.SetTrigger("In");
        if (coinCollectionType == CoinCollectState.InUI) {
            _totalCoins += _coins;
            UIRoot.root.hud.coinText.text = _totalCoins.ToString();
        }
        if (coinCollectionType == CoinCollectState.InGame) {
            sessionCoinValue = sessionCoinValue + _coins;
            UIRoot.root.hud.coinTextSession.text = sessionCoinValue.ToString();
        }
        if (coinCollectionType == CoinCollectState.SetTotal) {
            _totalCoins = _totalCoins + sessionCoinValue;
            UIRoot.root.hud.coinText.text = _totalCoins.ToString();
        }
        // Saves the total with this call's coins added.
        PlayerPrefs.SetInt("currentScore", _totalCoins);

        // Each mission check below runs only while that mission's isMissionChange is false. For
        // these first two, the amount is passed only on InGame calls, so coins added in the UI
        // count as 0.
        if (!instance.missionController.misssion[7].isMissionChange && currentSessionGoingOn) {
            missionHandler.checkMissionTask(missionType.Collects500CoinsInOneGame, coinCollectionType == CoinCollectState.InGame ? _coins : 0);
        }

        if (!instance.missionController.misssion[20].isMissionChange)
        {
            missionHandler.checkMissionTask(missionType.Collect1000Coins, coinCollectionType == CoinCollectState.InGame ? _coins : 0);
        }

        if (!instance.missionController.misssion[37].isMissionChange)
        {
            // This mission is sent 1 on every call, whatever the type and amount.
            missionHandler.checkMissionTask(missionType.Collect5000Coins, 1);
        }

        // Reported with 1 on each call made while sessionCoinValue is at least 5000.
        if (!instance.missionController.misssion[23].isMissionChange && sessionCoinValue >= 5000)
        {
            missionHandler.checkMissionTask(missionType.Collects500CoinsInOneGame, 1);
        }
    }

    /// <summary>
    /// Adds coins and saves the total, but rewrites no coin text and runs no mission checks.
    /// updateHUDCoin rewrites the HUD text from _totalCoins.
    /// </summary>
    public void UpdateCoinsIAP(int _coins) {
        _totalCoins += _coins;
        UIRoot.root.hud.hudCoinIconAnim.SetTrigger("In");
        PlayerPrefs.SetInt("currentScore", _totalCoins);
    }

    /// <summary>
    /// Zeroes lives on both the lives UI and the player controller.
    /// </summary>
    public void ResetPlayerLifeOnSessionEnd() {
        UIRoot.root.uiLives.LivesUpdated(0);
        mePlayerController._lives = 0;
    }

    /// <summary>
    /// Handler for UIStore.coinValueChange. It refreshes what UpdateUIForStoreValue refreshes and
    /// also plays the HUD coin animation.
    /// </summary>
    public void UpdateUI() {
        UIRoot.root.hud.hudCoinIconAnim.SetTrigger("In");
        UIRoot.root.uiPowerUp.UpdatePowerUpUI();
        UIRoot.root.uiHelmet.updateCharacterCoinValue();
    }

    public void UpdateUIForStoreValue()
    {
        UIRoot.root.uiPowerUp.UpdatePowerUpUI();
        UIRoot.root.uiHelmet.updateCharacterCoinValue();
    }

    public void updateHUDCoin() {
        UIRoot.root.hud.coinText.text = _totalCoins.ToString();
    }
    //---
    public int checkBestFloor() {
        // Keeps the highest currrentFloor seen. Example: with a record of 12, a current floor of
        // 15 gives 15, while 10 leaves 12. Both labels are rewritten either way and the record is
        // returned.
        if (highScoreRecord <= currrentFloor) {
            highScoreRecord = currrentFloor;
        }
        UIRoot.root.result._bestScoreValue.text = highScoreRecord.ToString();
        UIRoot.root.hud.playerStatBestFloor.text = highScoreRecord.ToString();
        return highScoreRecord;
    }

    #region methods	
    public void IncreaseFloorCounterAndSetFloorNum(UnityEngine.UI.Text _floorNumText) {
		// Shows the count before incrementing it. With floorCount at 0 the label reads 0 and the
		// counter becomes 1.
		_floorNumText.text = floorCount.ToString();
		floorCount ++;
	}

    public void checkSpendCoinMission(int coinValue) {
        // Spending is always added to totalCoinSpend but feeds one mission at a time. It goes to
        // Spend1000Coins while mission 23 is unchanged, otherwise to Spend5000Coins while mission
        // 50 is unchanged. Example: spending 300 with mission 23 pending adds 300 there only.
        totalCoinSpend += coinValue;
        if (!instance.missionController.misssion[23].isMissionChange) {
            missionHandler.checkMissionTask(missionType.Spend1000Coins, coinValue);
        }
        else if (!instance.missionController.misssion[50].isMissionChange) {
            missionHandler.checkMissionTask(missionType.Spend5000Coins, coinValue);
        }
    }

    public void InternetCheckCallBack(InternetCheck status) {
        // Only the not-available status shows a popup; NONE and INTERNET_AVALIABLE do nothing.
        if (status == InternetCheck.INERNET_NOT_AVALIABLE) {
            UIPopups.root.infoPop.ShowGeneralInfo("INTERNET NOT AVAILABLE", "Unable to connect. " +
            "Please check your internet connection and try again.", null, "No_INTERNET").Show();
        }
    }

    #region meGame Manager On and Off
	public void RestartGame()
	{
        // Marks the session as running in both branches. The first call only schedules
        // EnableNowCallRestart two seconds later. Once the flag is set, calls restart the chunk
        // controller. Calls made during the delay queue more invokes, and the guard in
        // EnableNowCallRestart turns those repeats into no-ops.
        currentSessionGoingOn = true;
        if (nowCallRestart)
        {
            meObjectsPoolingManager.instance.pcgChunkController.RestartGame();
        }
        if (!nowCallRestart)
        {
            Invoke("EnableNowCallRestart", 2);
        }
	}

    public void PauseToHome()
    {
        meObjectsPoolingManager.instance.player.gameObject.SetActive(false);
    }
	public void ActivatePlayer()
	{
        // Invoke looks the method up by its name string, so renaming ActivatePlayerWithDelay
        // breaks this without a compile error. The same holds for EnableNowCallRestart and
        // MakeTimeScaleNormal.
        Invoke("ActivatePlayerWithDelay", 0.25f);
	}
    private void ActivatePlayerWithDelay() {
        meObjectsPoolingManager.instance.player.gameObject.SetActive(true);
    }

    private void EnableNowCallRestart()
    {
        if (!nowCallRestart)
        {
            nowCallRestart = true;
        }
    }

    public void GotoRoof()
    {
        // Moves each object to y 190, keeping its x and z, and activates any that are not active
        // in the hierarchy.
        for (int i = 0; i < gosToreset.Count; i++)
        {
            gosToreset[i].transform.position = new Vector3(gosToreset[i].transform.position.x, 190, gosToreset[i].transform.position.z);
            if (!gosToreset[i].activeInHierarchy)
            {
                gosToreset[i].SetActive(true);
            }
        }
    }

    public void QuitGame() {
		Application.Quit();
	}	
	#endregion
	
	/// <summary> Toggle whether touches on the screen output jump input to the player script.
    /// Use this to allow/disallow player jumping. </summary>
    public void TogglePlayerJumpControl(bool _trueActivateFalseDeactivate) {
		playerJumpControl.gameObject.SetActive(_trueActivateFalseDeactivate);
	}

	public Color randomColor() {
		// Integer Random.Range excludes the upper bound, so every index of floorColors can be
		// picked. The array must not be empty.
		return floorColors[Random.Range(0, floorColors.Length)];
	}

    public void NoDieCheatActivateToggle() {
        relaxationAfterRevive = !relaxationAfterRevive;
    }
    public void SlowTime(float _timeScale, float _waitTimeAfterNormalScale) {
        // Sets the time scale now, and MakeTimeScaleNormal restores it to 1 after the given wait.
        // A second call before then schedules another reset.
        Time.timeScale = _timeScale;
        Invoke("MakeTimeScaleNormal", _waitTimeAfterNormalScale);
    }
    private void MakeTimeScaleNormal() {
        Time.timeScale = 1;
    }
    public void ResetCurrentSession() {
        // Clears the five per-session counters and ends the session. floorCountWithoutJetPack and
        // floorCountWithoutUsingSinglePowerUp are left as they are.
        hostageRescuedCountInOneSession = 0;
        jetPacksPickedUpCountInOneSession = 0;
        explosiveDestroyedInOneSession = 0;
        enemiesDestroyedInOneSession = 0;
        hitCountByMissileInOneSession = 0;
        currentSessionGoingOn = false;
    }
    //--------------------------------
    public bool checkInternetAvailability() {
        // Reports only whether Application.internetReachability shows a carrier or local network
        // route. NotReachable gives false.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            return true;
        else
            return false;
    }
    public void ButtonClicked(){
        isAnyButtonClicked = true;
        // StartCoroutine finds InvertButtonClicked by its name string. Each click starts its own
        // timer, so after rapid clicks the flag clears 0.8 s after the first one.
        StartCoroutine("InvertButtonClicked");
    }
    private IEnumerator InvertButtonClicked() {
        // WaitForSecondsRealtime ignores Time.timeScale, so the lock lasts 0.8 s even while
        // SlowTime has slowed the game.
        yield return new WaitForSecondsRealtime(0.8f);
        isAnyButtonClicked = false;
    }
    #endregion
}
