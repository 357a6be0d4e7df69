/*
 * Acts as the scene-wide hub for UI: Awake stores the instance in the static root, so other
 * scripts reach every panel, popup and helper through UIRoot.root. Update turns the Escape key
 * into BackButtonPressed, which walks a fixed priority chain of visible panels and popups and
 * hands the press to the first match. OnApplicationFocus freezes or resumes Time.timeScale
 * depending on which screen is up. A NavigationSequence keeps screen history as a list whose last
 * entry is the current screen; AddNavigations hides the previous screen by message, and
 * RemoveThisAndOpenLastPopUp reopens it. Start must run before AddNavigations, since it creates
 * the empty history list.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections.Generic;

/// <summary>
///
/// All the scene have a "SceneRoot" prefab
/// Every Script that required the UI elements uses this prefab
/// </summary>



public class UIRoot : MonoBehaviour
{

    /// <summary>
    /// Get script reference to all the user interface and
    /// instance variables
    /// </summary>
    public static UIRoot root;
    public UIHUD hud;
    public UIPause pause;
    public UIMenu menu;
    public UISettings settings;
    public UIStore store;
    public meRevivePlayer revive;
    public UIResultScreen result;
    public UIPopups popups;
    public UIHelmets uiHelmet;
    public UIHelmetInfo helmetInfo;
    public UIPowerUp uiPowerUp;
    public UISplash splashScreen;
    public UIAudio uiAudio;
    public UILoadingScreen loadingScreen;
    public UIAdsManager uiAdManager;
    public UILives uiLivesController;
    public cs_MissionUIController missionUI;
    public cs_playerStat playerStat;
    public cs_tutorial tutorial;
    public meCameraController camController;
    public UI_AudioController uiAudioController;
    public UILives uiLives;
    [Header("-------------Setting UI-------------")]
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite soundOn;
    public Sprite soundOff;
    [Header("------------------------------------")]
    [Header("-------------Data-------------")]
    public bool isBackButtonWorking = false;
    public bool isAnimationCheck = false;
    public AudioSource uiAudioSource = null;
    public NavigationSequence navigations;
    public GameObject iapLoadingIcon;
    public SkeletonGraphic playerRevive;

    public SpriteRenderer backGround;
    public GameObject bgInGame;
    public GameObject bgMainMenuGame;
    public GameObject bgPurchasePop;
    public Sprite mainMenuImg;

    public UnityStandardAssets.ImageEffects.BlurOptimized bgBlur;
    public UnityStandardAssets.ImageEffects.Blur bgBlurIos;

    public GameObject tutorialPanel;

    public UnityEngine.UI.Text buildDetails;

    public GameObject mainCamera;
    public bool isInGame;
    public bool isGUIEnable;
    public GameObject uiIntractable;

    [Header("--------------UI Particle---------------")]
    public GameObject inGameStoreParticle;
    public GameObject mainStoreParticle;

    private void Awake()
    {
        // Each UIRoot that wakes overwrites root, so with several in the loaded scenes the last
        // one to wake wins until Init runs.
        root = this;
    }

    /// <summary>
    /// Loading Icon Activate and Deactivate based on ON and OFF
    /// </summary>
    /// <param name="active"></param>
    public void LoadingIconActive(bool active)
    {
        iapLoadingIcon.SetActive(active);
    }

    /// <summary>
    /// Audio source used for the UI sound effects
    /// </summary>
    public AudioSource UiAudioSource
    {
        get
        {
            return uiAudioSource;
        }
    }

    /// <summary>
    /// Check for the Ad avilable
    /// </summary>
    public void checkForAdsAvliable()
    {
        // A new rewarded video is requested only when none is loaded, so a loaded ad is left as it
        // is.
        if (!RewardedVideo.instance.isAdLoaded())
        {
            RewardedVideo.instance.RequestRewardedVideo();
        }
    }
    /// <summary>
    /// Play Audio on Clip 
    /// </summary>
    /// <param name="Lsource"></param>
    /// <param name="clip"></param>
    /// <param name="inLoop"></param>
    public void PlayLocationAudio(AudioSource Lsource, AudioClip clip, bool inLoop)
    {
        // A null source or clip makes the call do nothing. PlayOneShot does not loop, so the loop
        // flag set here affects only the source's own clip playback, not this one-shot sound.
        if (clip != null && Lsource != null)
        {
            Lsource.loop = inLoop;
            Lsource.PlayOneShot(clip);
        }
    }

    public void playOneShot(AudioClip clip)
    {
    }

    public void FadeInVolume(float volumeLevel)
    {
    }

    /// <summary>
    /// Contains all UI Sound Effect variables
    /// </summary>
    public class UIAudio
    {
        public AudioClip menuAudioClip;
        public AudioClip storyAudioClip;
        public AudioClip playButtonTap;
        public AudioClip splashScreen;
        public AudioClip uiPopupIn;
        public AudioClip uiPopupOut;
        public AudioClip uiRewardShow;
    }

    /// <summary>
    /// Debug buttons for coins, rank and lives
    /// </summary>
    void OnGUI()
    {
        // The debug panel is drawn only while isGUIEnable is set. Its buttons stack down the left
        // edge 55 pixels apart, at y 150, 205, 260 and 315.
        if (isGUIEnable)
        {
            if (GUI.Button(new Rect(5, 150, 150, 50), "+5000 Coins"))
            {
                meGameManager.instance.UpdateCoins(5000, meGameManager.CoinCollectState.InUI);
            }
            if (GUI.Button(new Rect(5, 205, 150, 50), "+1 Rank UP"))
            {
                // Past the first rank, the oldest entry of currentRank is dropped and
                // rank[lastRankIndex] is appended, so currentRank keeps its length. For example,
                // lastRankIndex 3 removes currentRank[0], appends rank[3] and moves the index to
                // 4. rank must hold an entry at lastRankIndex, or the indexer throws.
                if (meGameManager.instance.missionController.lastRankIndex != 0)
                {
                    meGameManager.instance.missionController.currentRank.RemoveAt(0);
                    meGameManager.instance.missionController.currentRank.Add(meGameManager.instance.missionController.rank[meGameManager.instance.missionController.lastRankIndex]);
                    meGameManager.instance.missionController.lastRankIndex++;
                    playerStat.UpdateUI();
                    meSaveData._instance.Save();
                }

                // At index 0 nothing is removed: rank[0] is appended and the index becomes 1.
                // Because the block above raises a nonzero index, this branch runs only when the
                // press started at 0.
                if (meGameManager.instance.missionController.lastRankIndex == 0)
                {
                    meGameManager.instance.missionController.currentRank.Add(meGameManager.instance.missionController.rank[meGameManager.instance.missionController.lastRankIndex]);
                    meGameManager.instance.missionController.lastRankIndex++;
                    playerStat.UpdateUI();
                    meSaveData._instance.Save();
                }
            }
            if (GUI.Button(new Rect(5, 260, 150, 50), "Rest Rank UP"))
            {
                // Only the index is reset; currentRank keeps its entries, so the next +1 press
                // appends rank[0] after them.
                meGameManager.instance.missionController.lastRankIndex = 0;
                meSaveData._instance.Save();
            }
            if (GUI.Button(new Rect(5, 315, 150, 50), "+Life"))
            {
                // Caps the debug increment at 5 lives: at 4 the count becomes 5, and at 5 the
                // press does nothing.
                if (meGameManager.instance.mePlayerController.Lives <= 4)
                {
                    meGameManager.instance.mePlayerController.Lives++;
                }
            }
        }
    }

    void Update()
    {
        // Unity reports the device back button as KeyCode.Escape. Each press restarts the
        // one-second reset timer, so presses at 0 s and 0.5 s clear the flag at 1.5 s.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isBackButtonWorking = true;
            CancelInvoke("ResetBackButton");
            Invoke("ResetBackButton", 1f);

            BackButtonPressed();
        }

    }

    void OnApplicationFocus(bool focus)
    {
        // Branches are tried in order, and only the first match runs. Losing focus mid-game
        // without the tutorial opens the pause popup and stops time; with the tutorial, revive or
        // mission report showing, time just stops. Regaining focus restores timeScale to 1 only
        // when revive or the mission report is showing; every other case leaves timeScale as it is
        // here.
        if (!focus && isInGame && !root.tutorial.root.activeSelf)
        {
            //Code to pause Game
            UIPopups.root.pausePopBG.SetActive(true);
            UIPopups.root.gamePause.ShowRoot();
            Time.timeScale = 0;
        }
        else if (!focus && isInGame && root.tutorial.root.activeSelf)
        {
            Time.timeScale = 0;
        }
        else if (!focus && root.revive.root.activeSelf)
        {
            Time.timeScale = 0;
        }
        else if (!focus && UIPopups.root.missionReportPop.root.activeSelf)
        {
            Time.timeScale = 0;
        }
        else if (focus && root.revive.root.activeSelf)
        {
            Time.timeScale = 1;
        }
        else if (focus && UIPopups.root.missionReportPop.root.activeSelf)
        {
            Time.timeScale = 1;
        }
        else if (!focus && root.splashScreen.root.activeSelf)
        {
        }
    }

    void OnApplicationPause(bool pause)
    {
    }

    public void StopMenuMusic()
    { 
    }
    /// <summary>
    /// Mute UI Audio by changing the properties of UI Audio Manager
    /// </summary>
    /// <param name="mute"></param>
    public void MuteSFXAudio(bool mute)
    {
        UiAudioSource.mute = mute;
    }

    public void MuteBackgroundAudio(bool mute)
    {
        
    }
    
    private void BackButtonPressed()
    {
        // The whole chain is skipped while isAnyButtonClicked is set, and ButtonClicked is called
        // at the end even when no branch matched. Only the first matching branch acts. A popup
        // that sits over a panel is checked together with that panel, so the popup closes first
        // and the panel stays open.
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            if (UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (result.root.activeInHierarchy)
            {
                result.OnHomeButtonClicked();
            }
            else if (store.root.activeInHierarchy && !UIPopups.root.uiPurchaseSucessfull.root.activeSelf && !UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                // The store closes only when neither the purchase-success popup nor the
                // not-enough-coins popup is open. With exactly one of them open, that popup is
                // cancelled instead; with both open, no store branch matches.
                store.OnBackButtonClicked();
            }
            else if (store.root.activeInHierarchy && UIPopups.root.uiPurchaseSucessfull.root.activeSelf && !UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.uiPurchaseSucessfull.cancelButtonClick();
            }
            else if (store.root.activeInHierarchy && !UIPopups.root.uiPurchaseSucessfull.root.activeSelf && UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.notEnoughCoinManager.cancelButtonClick();
            }
            else if (UIPopups.root.inLevelShopManager.root.activeInHierarchy && UIPopups.root.uiPurchaseSucessfull.root.activeSelf && !UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.uiPurchaseSucessfull.cancelButtonClick();
            }
            else if (UIPopups.root.inLevelShopManager.root.activeSelf && !UIPopups.root.uiPurchaseSucessfull.root.activeSelf && !UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.inLevelShopManager.onBackButtonClick();
            }
            else if (UIPopups.root.inLevelShopManager.root.activeSelf && !UIPopups.root.uiPurchaseSucessfull.root.activeSelf && UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.notEnoughCoinManager.cancelButtonClick();
            }
            else if (settings.root.gameObject.activeSelf)
            {
                settings.OnBackButtonClicked();
            }
            else if (pause.root.activeSelf && !UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                pause.OnPlayButtonClicked();
            }
            else if (pause.root.activeSelf && UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.notEnoughCoinManager.cancelButtonClick();
            }
            else if (root.revive.root.activeSelf && UIPopups.root.notEnoughCoinManager.root.activeSelf)
            {
                UIPopups.root.notEnoughCoinManager.cancelButtonClick();
            }
            else if (root.revive.root.activeSelf && UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (UIPopups.root.missionCompletePop.root.activeSelf && UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (UIRoot.root.result.root.activeSelf && UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (UIRoot.root.result.root.activeSelf && UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (UIRoot.root.store.root.activeSelf && UIPopups.root.infoPop.root.activeSelf)
            {
                UIPopups.root.infoPop.ONButtonPress();
            }
            else if (isInGame)
            {
                // In gameplay this is reached only when no earlier panel or popup matched, so the
                // back press opens the pause screen.
                UIRoot.root.pause.Show();
            }
            else if (UIPopups.root.uifbManager.root.activeSelf)
            {
                UIPopups.root.uifbManager.cancelButtonClick();
            }
            else if (UIRoot.root.playerStat.root.activeSelf)
            {
                UIRoot.root.playerStat.OnBackButtonClicked();
            }
            else if (menu.root.activeSelf && !UIPopups.root.inLevelShopManager.root.activeSelf
                && !UIPopups.root.gameQuit.root.activeSelf)
            {
                Debug.Log("inside this block");
                // On the main menu the press toggles the quit prompt: it shows the prompt when
                // hidden and closes it when shown. The in-level shop must be hidden for either to
                // happen.
                UIPopups.root.gameQuit.ShowRoot();
            }
            else if (menu.root.activeSelf && !UIPopups.root.inLevelShopManager.root.activeSelf
                && UIPopups.root.gameQuit.root.activeSelf)
            {
                Debug.Log("inside this block 1");
                UIPopups.root.gameQuit.OnClose();
            }
            meGameManager.instance.ButtonClicked();
        }
    }

    private void ResetBackButton()
    {
        isBackButtonWorking = false;
    }

    /// <summary>
    /// Function to assign reference of UIRoot root Instance
    /// </summary>
    public static void Init()
    {
        // FindObjectOfType returns an active instance from the loaded scenes, or null when none
        // exists, and overwrites whatever Awake stored.
        root = FindObjectOfType<UIRoot>();
    }
    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Replaces any inspector-assigned source with this object's own AudioSource. MuteSFXAudio
        // depends on that component being present.
        uiAudioSource = GetComponent<AudioSource>();

        // Starts the history empty and discards any serialized list; AddNavigations and the
        // NavigationSequence methods need this list to exist.
        navigations.rootObjs = new List<GameObject>();

    }

    /// <summary>
    /// Unsubscribes from the loading complete event.
    /// </summary>
    void Disable()
    {
        UIProgressbar.onLoadingComplete -= OnLoadingComplete;
    }

    void OnLoadingComplete()
    {
        DisableLoading();
    }

    void StartLoading()
    {
    }

    void PlayLogo()
    {
    }

	/// <summary>
	/// Called when the method to deactivate the loading screen is called.
	/// </summary>
	void DisableLoading()
	{
        OnStartMenuPlayButton();
 

    }
  

    void OnStartMenuPlayButton()
    {
        HideLoadingBar();
        // startMenu follows 5 s later on scaled time, and each call schedules its own run.
        Invoke("startMenu", 5);
    }

    void startMenu()
    {
        splashScreen.Hideloading();
        root.backGround.enabled = false;
        root.bgBlur.enabled = false;
        root.menu.Show();
    }
    void HideLoadingBar()
    {
        loadingScreen.loadingBar.SetActive(false);
    }

    public void OpenStore()
    {
    }
	
    /// <summary>
    /// Called to add navigation history of the screens shown till now.
    /// </summary>
    /// <param name="obj">object  containing the name of the script to be added to the scene history</param>
	public void AddNavigations(GameObject obj)
	{
		// Keeps each screen at most once in the history. Re-adding the current last screen does
		// nothing. Re-adding an older one moves it to the end without hiding anything: [menu,
		// store, settings] plus store gives [menu, settings, store]. A new screen first sends
		// HideRoot to the current last screen, then becomes last.
		if(navigations.rootObjs.Contains(obj) == true)
		{
			if(obj == navigations.LastRoot)
			{
				return;
			}
			navigations.rootObjs.Remove(obj);
			navigations.Add(obj);
		}
		else
		{
			if(navigations.LastRoot != null)
			{
				// SendMessage expects a HideRoot method on some component of that object; when
				// there is none, Unity logs an error.
				navigations.LastRoot.SendMessage("HideRoot");
                 navigations.Add(obj);
            }
            else
            {
                navigations.Add(obj);
            }
        }
	}

	/// <summary>
	/// Call to replace the last screen shown with the current screen to be shown on the scene.
	/// </summary>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	public void ReplaceNavigationFromTo(GameObject from, GameObject to)
	{
		// Removes only the first occurrence of from and appends to at the end, wherever from sat.
		// If from is missing, to is still appended. No HideRoot or ShowRoot message is sent.
		navigations.rootObjs.Remove(from);
		navigations.rootObjs.Add(to);
	}
	/// <summary>
	/// Call to reset the scene history to the main menu and the given screen
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	public void ReplaceNavigationToWorldMap(GameObject gameObj)
	{
		// Resets history to exactly two entries, menu then gameObj, so the next
		// RemoveThisAndOpenLastPopUp pops gameObj and sends ShowRoot to the menu.
		navigations.rootObjs.Clear();
		navigations.rootObjs.Add(root.menu.gameObject);
		navigations.rootObjs.Add(gameObj);
	}

	/// <summary>
	/// Remove the current navigation from the scene 
	/// </summary>
	/// <param name="gameobj">The game object to be removed.</param>
	public void RemoveNavigation(GameObject gameobj)
	{
		// Drops the first occurrence without messaging any screen, so the new last entry is not
		// shown by this call.
		navigations.rootObjs.Remove(gameobj);
	}
	
}

/// <summary>
/// Loading screen which acts as a buffer before the game enters a certain scene.
/// </summary>
[System.Serializable]
public class UILoadingScreen
{
    public GameObject loadingBar;

    public void AnimateLogo()
    {
    }
}
/// <summary>
/// Call to keep track of the class/scenes opened by the player while navigating through the game screens
/// </summary>
[System.Serializable]
public class NavigationSequence
{
	/// <summary>
	/// Ordered history; the last element is the screen currently shown.
	/// </summary>
	public List<GameObject> rootObjs;
    /// <summary>
    /// Name of the entry most recently popped, kept only to choose the message sent to the screen
    /// beneath it.
    /// </summary>
    private string lastObjectRemoved = string.Empty;
	
	/// <summary>
	/// Add the current screen to the list
	/// </summary>
	/// <param name="obj">Object.</param>
	public void Add(GameObject obj)
	{
		rootObjs.Add(obj);
	}
	
	/// <summary>
	/// Gets the last root.
	/// </summary>
	/// <value>The last root.</value>
	public GameObject LastRoot
	{
		get
		{
			if(rootObjs.Count > 0)
			{
				return rootObjs[rootObjs.Count - 1];
			}
			return null;
		}
	}

    public GameObject getActiveRoots()
    {
        // Scans from the oldest entry, so it returns the earliest active screen rather than the
        // most recent one. It returns null when none is active.
        for(int i = 0; i < rootObjs.Count; i++)
        {
            if (rootObjs[i].activeSelf)
            {
                return rootObjs[i];
            }
        }

        return null;
    }

    public void RemoveThisAndOpenLastPopUp()
    {
        // Cleared first, so a name from an earlier call cannot affect this one. With [menu,
        // store], store is removed and menu gets ShowRoot. With one entry the list simply becomes
        // empty, and with none nothing happens.
        lastObjectRemoved = string.Empty;
        if (LastRoot != null)
        {
            lastObjectRemoved = LastRoot.name;
            rootObjs.Remove(LastRoot);
        }
        if (LastRoot != null)
        {
            SendMessageToRoot(LastRoot);
        }
    }

    private void SendMessageToRoot(GameObject lastObj)
    {
        // Popping an object named exactly UIPreLevelSelection makes the revealed screen use
        // ShowRootReverse; any other name gets ShowRoot.
        if (lastObjectRemoved == "UIPreLevelSelection")
        {
            LastRoot.SendMessage("ShowRootReverse");
        }
        else
        {
            LastRoot.SendMessage("ShowRoot");
        }
    }
}
