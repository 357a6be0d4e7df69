/*
 * Runs the end-of-run result screen. Show resets the display and ad flags, sets the ResultScreen
 * state and starts showResultMenu. That timed coroutine animates the player, starts the floor and
 * coin count-ups, adds the session coins to the total, and finally sends mission progress and
 * analytics. Update drives the count-ups: each frame it calls Counter and FloorCounter while their
 * flags are set, and it writes the exact value once the damped value gets within 1 of it.
 * adWatchedInSession, cleared in Show, decides whether the rewarded-ad button is offered. Home and
 * Restart save data, clear the revive screen's ad flag and leave through coroutines that hide this
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;

public class UIResultScreen : UIBaseProperty {

	#region INSPECTOR PARAMETER
	[Header("------------ Animation-----------")]
	public Animator resultBottomAnim;
	public Animator resultFBLoginAnim;
	public Animator resultFBNotLoginAnim;
	public Animator resultTop;

	public Animator watchAdIconAnim;

	public Animator watchAdAnim;

	[Header("---------------Panel--------------------")]

	public GameObject fbNotLogin;
	public GameObject fbLogin;
	public GameObject bottomPanel;
	public Button watchAdsButton;

	public Button restart;

	[Header("----------------------------------------")]
	public Text _totalFloorsText;
	public Text _totalCoinText;
	public Text _bestScoreValue;	

	public float CountInterval = 0.05f;
	public float speed = 5f;
		public float speedF = 5f;
	/// <summary>
	/// Target of the coin count-up; Counter damps min toward it.
	/// </summary>
	private int _coins = 0;
	private int  _floor = 0;

	private int i =0;
	private bool startCounter = false;
	private bool startFloorCounter =false;

	public float timer;
	public bool adWatchedInSession = false;
	public int watchAdsCount;
	#endregion


	#region PRIVATE/INTERNAL FIELDS

	private float min = 0;
	float refVelocity = 0;
	int startFrom = 0;
	bool isUpdateCounter = false;
	bool finishedCounter = false;

	//Floor

	private float minF = 0;
	float refVelocityF = 0;
	int startFromF = 0;
	bool isUpdateFloorCounter = false;
	bool finishedFloorCounter = false;

	private float timeOfTravel =3;
	private float currentTime = 0;
	private float normalizedValue;

	public GameObject startPos;
	public GameObject endPostion;
	public GameObject coinParticle;

	/// <summary>
	/// Local position of startPos captured in Start and restored in Show.
	/// </summary>
	private Vector3 startPosOfCoin;
	/// <summary>
	/// Session coins captured when the screen opens. adsCompleted passes this value to UpdateCoins
	/// as the bonus, and Hide and HideRoot reset it to 0.
	/// </summary>
	private int recentSessionValue;
	private bool Activate;
	#endregion
	#region Public Functions



	void Start()
	{
		startPosOfCoin = startPos.transform.localPosition;

	}
	/// <summary>
	/// Hides the offer and disables the button, but clears adWatchedInSession, so a later
	/// watchAdsAvliable call can offer the ad again.
	/// </summary>
	public void adsFailed() {
		adWatchedInSession = false;
		watchAdIconAnim.SetTrigger ("Out");
		watchAdsButton.interactable = false;

	}
	/// <summary>
	/// The button is made interactable again while the ad icon is animated out.
	/// </summary>
	public void internetUnable(){
		watchAdsButton.interactable = true;
		watchAdIconAnim.SetTrigger ("Out");

	}
	public void watchAdsAvliable(){
		if(!adWatchedInSession)
		{
			watchAdsButton.interactable = true;
			watchAdIconAnim.SetTrigger ("WatchAds");
		}else
		{
			watchAdsButton.interactable = false;
			watchAdIconAnim.SetTrigger ("Out");
		}
	}
	/// <summary>
	/// Reward path. The coin count-up restarts toward twice sessionCoinValue, so 40 session coins
	/// count from 0 to 80. recentSessionValue is also passed to UpdateCoins with InUI, on top of
	/// the UpdateCoins call in showResultMenu.
	/// </summary>
	public void adsCompleted() {

		adWatchedInSession = true;
		watchAdsButton.interactable = false;
		watchAdIconAnim.SetTrigger ("Out");
		StartCounter (meGameManager.instance.sessionCoinValue *2 );
		meGameManager.instance.UpdateCoins (recentSessionValue, meGameManager.CoinCollectState.InUI);
	}

	public override void Show()
	{
		UIRoot.root.hud.showInUIHUD();
		recentSessionValue = meGameManager.instance.sessionCoinValue;
		UIRoot.root.isInGame = false;
		adWatchedInSession = false;
		// Coin displays and _coins start at 0 so values from an earlier showing are not carried
		// over.
		_totalCoinText.text = "0";
		UIRoot.root.hud.coinText.text = meGameManager.instance._totalCoins.ToString ();

		UIRoot.root.bgInGame.SetActive(true);
		UIRoot.root.bgBlur.enabled = true;

		startPos.transform.localPosition = startPosOfCoin;

		base.Show();

		_coins = 0;
		resultTop.GetComponent<Animator>().SetTrigger("In");
		watchAdsCount = 0;



		meGameManager.instance.gameState = meGameManager.GameState.ResultScreen;
		meGameManager.instance.ResetCurrentSession ();

		// adWatchedInSession was just cleared, so the offer here depends only on whether
		// RewardedVideo reports a loaded ad.
		if(!adWatchedInSession && RewardedVideo.instance.isAdLoaded() )
		{

			watchAdsButton.interactable = true;
			watchAdIconAnim.SetTrigger ("WatchAds");
		}else
		{

			watchAdsButton.interactable = false;
			watchAdIconAnim.SetTrigger ("Out");
		}


		UIRoot.root.checkForAdsAvliable ();
		StartCoroutine ("showResultMenu");



	}
	/// <summary>
	/// Uses scaled waits, in order: 0.4 s, then "Sallute"; 0.2 s, then the best floor and "Idle";
	/// 0.4 s, then the floor count-up; 0.4 s, then the coin count-up; 0.2 s, then the coin credit
	/// and the fbNotLogin panel; 0.5 s, then the bottom panel. That is 2.1 s in total before
	/// analytics.
	/// </summary>
	IEnumerator showResultMenu() {
		yield return new WaitForSeconds (0.4f);

		UIRoot.root.playerRevive.AnimationState.SetAnimation(0, "Sallute", true);

		yield return new WaitForSeconds (0.2f);
		_bestScoreValue.text = meGameManager.instance.checkBestFloor().ToString ();
		UIRoot.root.playerRevive.AnimationState.SetAnimation(0, "Idle", true);

		yield return new WaitForSeconds (0.4f);

		startCounter = true;
		startFloorCounter = true;
		// currrentFloor is passed in and written back unchanged; what resets is the floor
		// counter's own state.
		StartFloorCounter (meGameManager.instance.currrentFloor);

		yield return new WaitForSeconds (0.4f);


		StartCounter (meGameManager.instance.sessionCoinValue);


		yield return new WaitForSeconds (0.2f);

		// The coin count-up shows sessionCoinValue, and the same value is credited to the total
		// here.
		meGameManager.instance.UpdateCoins (meGameManager.instance.sessionCoinValue, meGameManager.CoinCollectState.InUI);

		fbNotLogin.gameObject.SetActive(true);
		resultFBNotLoginAnim.GetComponent<Animator>().SetTrigger("In");

		yield return new WaitForSeconds (0.5f);
		bottomPanel.gameObject.SetActive (true);
		resultBottomAnim.GetComponent<Animator>().SetTrigger("In");


		StartCoroutine (sendAnalyticssAndMission());

	}
	IEnumerator sendAnalyticssAndMission()
	{
		// Runs 0.4 s after the bottom panel appears. It counts one finished game toward
		// Complete3Games, then queues and flushes the session events.
		yield return new WaitForSeconds (0.4f);
		meGameManager.instance.missionHandler.checkMissionTask (missionType.Complete3Games, 1);
		meAnalyticsManager.instance.SetGamePlay_SessionEvent(meGameManager.instance._totalCoins.ToString(), meGameManager.instance.totalReviveCount.ToString(), meGameManager.instance.totalBuildingReach.ToString());
		meAnalyticsManager.instance.SetApp_SessionEvent(meGameManager.instance._totalCoins.ToString(), meGameManager.instance.totalCoinSpend.ToString(), meGameManager.instance.totalReplayCount.ToString());

		meAnalyticsManager.instance.FireEventAndClearList();
		meAnalyticsManager.instance.FireScreenEventAndClearList();

	}
	void watchAdsClosed() {
		// Marks that an ad was closed and, after 0.2 s, replays the coin count-up toward
		// sessionCoinValue.
		watchAdsCount = 1;
		StartCoroutine ("showAdsRewardCounter");


	}

	IEnumerator showAdsRewardCounter ()
	{
		yield return new WaitForSeconds (0.2f);
		StartCounter (meGameManager.instance.sessionCoinValue);

	}


	public override void Hide() {
		// Cleared at once so that an adsCompleted arriving during the 0.6 s exit credits 0.
		// base.Hide runs only after the "Out" animation.
		recentSessionValue = 0;
		animatorRoot.GetComponent<Animator>().SetTrigger("Out");

		base.Invoke("hideResultMenu", 0.6f);
	}
	public void StartNextCounter(){
		Activate = true;
	}

	void hideResultMenu() {

		base.Hide ();
	}

	/// <summary>
	/// While a count-up flag is set, the counter advances each frame. When it reports done, the
	/// flag drops, the damped value resets and the exact target is written. The write is needed
	/// because the damped value stops within 1 of the target and the (int) cast would leave, for
	/// example, 79 on screen instead of 80.
	/// </summary>
	void Update()
	{
		if (isUpdateCounter == true && Counter () == false) {
			startFrom = _coins;
			isUpdateCounter = false;
			min = 0;
			_totalCoinText.text = startFrom.ToString ();
		}
		if (isUpdateFloorCounter == true && FloorCounter () == false) {
			startFromF = meGameManager.instance.currrentFloor;
			isUpdateFloorCounter = false;
			minF = 0;
			_totalFloorsText.text = startFromF.ToString ();
		}

	}
	private bool Counter()
	{

		bool process = true;

		// The smoothTime is speed * deltaTime, which at 60 fps with speed 5 is about 0.083 s, so
		// the count-up settles in a fraction of a second and scales with frame time.
		min = Mathf.SmoothDamp(min, _coins, ref refVelocity, speed * Time.deltaTime);

		// A gap above 1 means counting continues. With _coins at 80 and min at 78.6, the gap is
		// 1.4 and 78 is shown; at 79.2 the gap is 0.8 and Counter returns false.
		if ((_coins - min) > 1f) 
		{
			startFrom = (int)min;
			process = true;
			_totalCoinText.text = startFrom.ToString ();
		}
		else
		{
			process = false;
		}

		return process;
	}
	private bool FloorCounter()
	{

		bool process = true;

		// Damps toward the game manager's currrentFloor, reread each frame, using speed and its
		// own refVelocityF.
		minF = Mathf.SmoothDamp(minF, meGameManager.instance.currrentFloor, ref refVelocityF, speed * Time.deltaTime);

		if ((meGameManager.instance.currrentFloor - minF) > 1f) 
		{
			startFromF = (int)minF;
			process = true;
			_totalFloorsText.text = startFromF.ToString ();
		}
		else
		{
			process = false;
		}

		return process;
	}
	/// <summary>
	/// Restarts the coin count-up from 0 toward totalScore; Update picks it up on the next frame.
	/// </summary>
	public void StartCounter(int totalScore)
	{
		_coins = totalScore;
		startFrom = 0;
		min = 0;
		isUpdateCounter = true;
	}
	public void StartFloorCounter(int totalFloorCount)
	{
		startFromF = 0;
		minF = 0;
		// The target is stored in the game manager, where FloorCounter and Update read it.
		meGameManager.instance.currrentFloor = totalFloorCount;
		isUpdateFloorCounter = true;
	}

	public override void HideRoot() {
		recentSessionValue = 0;
		base.HideRoot();
	}

	/// <summary>
	/// Re-entry path after HideRoot, for example from the store. It recaptures recentSessionValue
	/// and re-evaluates the offer without clearing adWatchedInSession, so an ad already requested
	/// stays unavailable.
	/// </summary>
	public override void ShowRoot() {
		UIRoot.root.isInGame = false;
		recentSessionValue = meGameManager.instance.sessionCoinValue;
		base.ShowRoot();

		if(!adWatchedInSession && RewardedVideo.instance.isAdLoaded() )
		{
			watchAdsButton.interactable = true;
			watchAdIconAnim.SetTrigger ("WatchAds");
		}else
		{
			watchAdsButton.interactable = false;
			watchAdIconAnim.SetTrigger ("Out");
		}


		UIRoot.root.checkForAdsAvliable ();
	}

	public void OnHomeButtonClicked()
	{
		// The click is ignored while the game manager's flag is set. Data is saved and both ad
		// flags are cleared before the exit coroutine starts.
		if (!meGameManager.instance.isAnyButtonClicked) {
			adWatchedInSession = false;
			meSaveData._instance.Save ();
			UIRoot.root.revive.adWatchedInSession = false;


			StartCoroutine ("showHome");
			meGameManager.instance.ButtonClicked ();
		}
	}

	/// <summary>
	/// After 0.7 s of scaled waits it turns off the blur, the in-game background and the HUD coin
	/// panel, shows the main menu, and zeroes reviveTry, the session coins and the current floor
	/// for the next run.
	/// </summary>
	IEnumerator showHome()
	{

		yield return new WaitForSeconds (0.1f);
		yield return new WaitForSeconds (0.6f);
		UIRoot.root.bgInGame.SetActive(false);
		UIRoot.root.bgBlur.enabled = false;

		UIRoot.root.hud.coinPanelHUD.SetActive (false);
		base.Hide ();
		UIRoot.root.hud.ShowInUIHUDWithStore();
		UIRoot.root.bgMainMenuGame.SetActive (true);
		meGameManager.instance.gameState = meGameManager.GameState.Menu;
		UIRoot.root.menu.Show();
		meGameManager.instance.DeactivatePlayer ();

		meGameManager.instance.reviveTry = 0;
		meGameManager.instance.sessionCoinValue = 0;
		meGameManager.instance.currrentFloor = 0;

		// Restores the restart button that OnRestartButtonClicked disables.
		restart.interactable = true;
	}

	public void OnStoreButtonClicked()
	{
		Invoke ("showStoreMenu", 0);



	}
	void showStoreMenu()
	{

		// HideRoot clears recentSessionValue and skips the "Out" trigger and 0.6 s delay that Hide
		// uses; the store is then shown with uiName "Result".
		UIRoot.root.result.HideRoot();
		UIRoot.root.store.Show ();
		UIRoot.root.store.uiName = "Result";

		// The game state stays ResultScreen while the store is open.
		meGameManager.instance.gameState = meGameManager.GameState.ResultScreen;

	}
	public void OnRestartButtonClicked()
	{
		// The button stays disabled until showRestart re-enables it at the end. totalReplayCount
		// is incremented before Save so the new count is included.
		restart.interactable = false;
		adWatchedInSession = false;
		meGameManager.instance.totalReplayCount++;
		meSaveData._instance.Save ();

		UIRoot.root.revive.adWatchedInSession = false;

		StartCoroutine ("showRestart");

		meGameManager.instance.ButtonClicked ();
	}

	/// <summary>
	/// Waits 0.1 s, then animates out the top, the fbNotLogin panel and the bottom panel 0.3 s
	/// apart. It then hides the screen, returns to the InGame states, calls RestartGame and zeroes
	/// the session counters and HUD coin text.
	/// </summary>
	IEnumerator showRestart() {
		yield return new  WaitForSeconds (0.1f);

		resultTop.GetComponent<Animator> ().SetTrigger ("Out");
		yield return new WaitForSeconds (0.3f);
		resultFBNotLoginAnim.GetComponent<Animator>().SetTrigger("Out");
		yield return new WaitForSeconds (0.3f);
		resultBottomAnim.GetComponent<Animator>().SetTrigger("Out");
		yield return new WaitForSeconds (0.3f);
		UIRoot.root.hud.coinPanelHUD.SetActive (false);
		UIRoot.root.backGround.enabled = false;
		base.Hide ();
		meGameManager.instance.gameState = meGameManager.GameState.InGame;

		meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;

		UIRoot.root.hud.showInGameHUD ();
		UIRoot.root.hud.coinTextSession.text = "0";

		meGameManager.instance.RestartGame();

		// Reapplies the camera resolution using the camera controller's own _yOffset.
		meGameManager.instance.cameraController.setResolutionValue (meGameManager.instance.cameraController._yOffset);

		UIRoot.root.bgBlur.enabled = false;
		UIRoot.root.bgInGame.SetActive(false);
		meGameManager.instance.reviveTry = 0;
		meGameManager.instance.sessionCoinValue = 0;
		meGameManager.instance.currrentFloor = 0;
		UIRoot.root.isInGame = true;
		UIRoot.root.hud.coinText.text = meGameManager.instance.sessionCoinValue.ToString ();

		restart.interactable = true;
	}

	void loadGameScene() {
		SceneManager.LoadScene(0);
	}

	public void watchAdClick()
	{
		// Once adWatchedInSession is set, further clicks only keep the button disabled. The flag
		// is set when the 2x reward ad is requested, not when it completes; adsFailed clears it
		// again.
		if (!meGameManager.instance.isAnyButtonClicked) {
			if(!adWatchedInSession)
			{
				watchAdAnim.SetTrigger ("In");
				RewardedVideo.instance.ShowAds(RewardType.Reward2XPoint);
				adWatchedInSession = true;
				watchAdIconAnim.SetTrigger ("Out");
				watchAdsButton.interactable = false;
				Debug.Log("ADMOB : Ads Clicked");
			}else
			{
				watchAdsButton.interactable = false;
				watchAdIconAnim.SetTrigger ("Out");
			}
			meGameManager.instance.ButtonClicked ();
		}
	}

	public void OnFacebookButtonClicked()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleGamePage/");
	}

	IEnumerator showFacebookMenu(){
		UIPopups.root.uifbManager.uiName = "Result";
		HideRoot ();
		yield return new WaitForSeconds (0.1f);
		UIPopups.root.uifbManager.Show ();

	}
	IEnumerator LerpObject()
	{
		// Moves coinParticle from startPos to endPostion over timeOfTravel seconds; at 1.5 s of 3
		// the normalized value is 0.5, halfway between them.
		while (currentTime <= timeOfTravel)
		{
			currentTime += Time.deltaTime;
			normalizedValue = currentTime / timeOfTravel;
			coinParticle.transform.position = Vector3.Lerp(startPos.transform.position, endPostion.transform.position, normalizedValue);
			yield return null;
		}

		coinParticle.SetActive (false);
	}

	#endregion

}
