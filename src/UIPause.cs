/*
 * Drives the in-game pause screen. Show sets the Pause state, fills the mission rows through
 * UpdateUI and schedules showPauseMenu after 0.2 seconds; that call freezes time with
 * Time.timeScale = 0 and then sends analytics after an unscaled wait. Both buttons check
 * meGameManager.instance.isAnyButtonClicked and call ButtonClicked once their action has started.
 * Play restores in-game state and hides the screen after a realtime wait. Home starts time again,
 * resets the session and opens the main menu through two chained 0.2 second Invoke calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// UpdateUI indexes the serialized lists below in parallel with the mission controller's
/// currentMission list. Each list needs at least as many entries as there are current missions.
/// </summary>
public class UIPause : UIBaseProperty {
	#region INSPECTOR PARAMETER

	[Header("------------Button Animation-----------")]
	public Animator playButtonAnim;
	public Animator homeButtonAnim;
	public List<Animator> missionChangeAnim;
	public List<Image> missionPanel = new List<Image>();
	public List<GameObject> missionComplete = new List<GameObject>();
	public List<GameObject> missionProgresstext = new List<GameObject>();
	public List<Text> missionText = new List<Text>();
	public List<GameObject> loadingbarFront = new List<GameObject>();
	#endregion

	public override void Show()
	{
		base.Show();

		// The Pause state is set at once, but Time.timeScale stays at 1 until showPauseMenu runs.
		// That leaves 0.2 seconds of normal time for the "In" trigger to play.
		meGameManager.instance.gameState = meGameManager.GameState.Pause;
		root.GetComponent<Animator>().SetTrigger("In");

		meGameManager.instance.missionController.UpdateUI();

		UIRoot.root.bgInGame.SetActive(true);
		UIRoot.root.bgBlur.enabled = true;

		UIRoot.root.hud.showInGamePauseHUD();

		UpdateUI();
		// Invoke counts scaled time, so it has to be scheduled while timeScale is still 1.
		// showPauseMenu is the call that sets timeScale to 0.
		Invoke("showPauseMenu", 0.2f);
		UIRoot.root.isInGame = false;
	}
	void showPauseMenu()
	{
		// From here on, scaled timers and Invoke calls stop advancing until some other path sets
		// timeScale back to 1.
		Time.timeScale = 0;
		StartCoroutine (sendPauseAnalytics());
	}
	IEnumerator sendPauseAnalytics()
	{
		// This wait is realtime because timeScale is already 0. A scaled WaitForSeconds would not
		// finish while the game is paused.
		yield return new WaitForSecondsRealtime (0.4f);
		// Pending events and screen events are flushed first, and only then is Pause_Button
		// recorded as the current screen.
		meAnalyticsManager.instance.FireEventAndClearList();
		meAnalyticsManager.instance.FireScreenEventAndClearList();
		meAnalyticsManager.instance.SetScreenEvent (meAnalyticsManager.Screens.Pause_Button);

	}
	public override void Hide() {
		base.Hide();
	}

	private void hideMenu() {
	}

	public override void HideRoot() {
		base.HideRoot();
	}

	/// <summary>
	/// Re-entry path that reapplies the paused state directly. Unlike Show, it freezes time at once
	/// and neither refreshes the missions nor plays the "In" trigger.
	/// </summary>
	public override void ShowRoot() {
		Time.timeScale = 0;
		meGameManager.instance.gameState = meGameManager.GameState.Pause;
		UIRoot.root.bgInGame.SetActive(true);
		UIRoot.root.bgBlur.enabled = true;
		UIRoot.root.isInGame = false;
		base.ShowRoot();
	}

	public void OnHomeButtonClicked()
	{
		// The click is ignored while the game manager's flag is set. ButtonClicked is called after
		// the home sequence has been started.
		if (!meGameManager.instance.isAnyButtonClicked) {
			Debug.Log("home button clicked here");
			meGameManager.instance.DeactivatePlayer();
			// Time has to run again before the Invoke below, because Invoke uses scaled time and
			// would never fire at timeScale 0.
			Time.timeScale = 1;
			homeButtonAnim.SetTrigger ("In");
			// Two chained 0.2 second delays, this one and the one in showHomeMenu, let the button
			// animation and then the root "Out" animation play before the screen is torn down.
			Invoke ("showHomeMenu", 0.2f);
			meGameManager.instance.ButtonClicked ();
		}
	}
	void showHomeMenu()
	{
		root.GetComponent<Animator>().SetTrigger("Out");
		Invoke ("hidePauseOnHome", 0.2f);
	}
	void hidePauseOnHome()
	{

		Hide();
		// The player goes back to the start position stored by the chunk controller. The session's
		// coins are then added to the total with SetTotal before ResetCurrentSession runs.
		meObjectsPoolingManager.instance.player.transform.position = meObjectsPoolingManager.instance.pcgChunkController.storeInitialPosAndValues.playerPos;
		UIRoot.root.hud.ShowInUIHUDWithStore();
		meGameManager.instance.UpdateCoins (meGameManager.instance.sessionCoinValue, meGameManager.CoinCollectState.SetTotal);
		meGameManager.instance.ResetCurrentSession ();
		meGameManager.instance.gameState = meGameManager.GameState.Menu;
		UIRoot.root.menu.Show();
		// The background switches from the blurred in-game look to the main menu image.
		UIRoot.root.backGround.enabled = true;
		UIRoot.root.bgMainMenuGame.SetActive (true);
		UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
		UIRoot.root.bgInGame.SetActive (false);
		UIRoot.root.bgBlur.enabled = false;

		meAnalyticsManager.instance.SetScreenEvent (meAnalyticsManager.Screens.Game_Quit_From_Pause_Menu);
	}

	public void OnPlayButtonClicked()
	{
		Debug.Log("play button clicked here"+meGameManager.instance.isAnyButtonClicked);

		// This uses the same single-click guard as the home button. Game and coin-collect states
		// return to InGame at once, before the screen has finished animating out.
		if (!meGameManager.instance.isAnyButtonClicked) {
			playButtonAnim.SetTrigger ("In");
			UIRoot.root.isInGame = true;
			meGameManager.instance.gameState = meGameManager.GameState.InGame;
			meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;

			// The coroutine is started by name, so this string must match hidePauseOnPlay.
			StartCoroutine ("hidePauseOnPlay");
			meGameManager.instance.ButtonClicked ();
		}
	}

	IEnumerator hidePauseOnPlay(){
		root.GetComponent<Animator> ().SetTrigger ("Out");		
		// timeScale is still 0 here, so the wait is realtime. Time resumes only after the 0.3
		// second "Out" animation.
		yield return new WaitForSecondsRealtime (0.3f);

		UIRoot.root.bgInGame.SetActive (false);
		UIRoot.root.bgBlur.enabled = false;
		Time.timeScale = 1;
		Hide ();
		UIRoot.root.hud.showInGameHUD ();
	}
	void startGame()
	{
		UIRoot.root.bgInGame.SetActive (false);
		UIRoot.root.bgBlur.enabled = false;
		Hide ();
		UIRoot.root.hud.showInGameHUD ();

	}

	/// <summary>
	/// Writes each current mission into the pause copy of the mission UI. Index i in currentMission
	/// matches index i in every missionUI pause list and in this class's lists.
	/// </summary>
	public void UpdateUI()
	{
		for(int i = 0; i < meGameManager.instance.missionController.currentMission.Count; i++)
		{
			UIRoot.root.missionUI.missionTextPause[i].text = meGameManager.instance.missionController.currentMission[i].missionName;

			// Casting to float before dividing avoids integer division: 3 of 5 tasks gives a fill
			// of 0.6 rather than 0.
			float calculateImageFill = ((float)meGameManager.instance.missionController.currentMission[i].currentCompleteTask / meGameManager.instance.missionController.currentMission[i].taskQuantity);

			UIRoot.root.missionUI.progressBarImgPause[i].fillAmount = calculateImageFill;
			// Shown as done/total, for example "3/5".
			UIRoot.root.missionUI.progressValuePause[i].text = meGameManager.instance.missionController.currentMission[i].currentCompleteTask + "/"+ meGameManager.instance.missionController.currentMission[i].taskQuantity.ToString();
			UIRoot.root.missionUI.skipValuePause[i].text = meGameManager.instance.missionController.currentMission[i].skipCoinValue.ToString();

			// starValue is 1-based, so a value of 1 picks starImg[0].
			UIRoot.root.missionUI.starImagePause[i].sprite = UIRoot.root.missionUI.starImg[meGameManager.instance.missionController.currentMission[i].starValue - 1];

			// isMissionChange selects the completed look: complete sprite, skip button, progress
			// text and bar hidden, and black text. Otherwise every one of these is reversed.
			if (meGameManager.instance.missionController.currentMission [i].isMissionChange) {
				missionPanel [i].sprite = UIRoot.root.missionUI.missonComplete;
				UIRoot.root.missionUI.skipButton [i].gameObject.SetActive (false);
				missionProgresstext [i].SetActive (false);
				missionComplete [i].SetActive (true);
				missionText [i].color = Color.black;
				loadingbarFront [i].SetActive (false);

			} else {
				missionPanel [i].sprite = UIRoot.root.missionUI.missionUncomplete;
				UIRoot.root.missionUI.skipButton [i].gameObject.SetActive (true);
				missionProgresstext [i].SetActive (true);
				missionComplete [i].SetActive (false);
				missionText [i].color = Color.white;
				loadingbarFront [i].SetActive (true);
			}
		}
	}
}
