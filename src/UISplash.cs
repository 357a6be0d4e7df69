/*
 * Runs the startup sequence through Invoke and coroutine delays, sending an analytics screen event
 * at each stage. Along the way it switches the camera's culling mask and background color and
 * shows or hides the menu background. The PlayerPrefs key storyPlay decides the branch. A value of
 * 0, which is also what an unset key returns, plays the story scene and starts the first game 10
 * seconds later. Any other value opens the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Splash order: rootEvlara for 1 second, then the logo and loading bar, the mask after 1.2
/// seconds, and after 2 more seconds either the first-run story or the menu.
/// </summary>
public class UISplash : MonoBehaviour {
	public GameObject root, rootEvlara,loadingScreen,loadingObject,LoadingBar,splashLogo,spashMask;
	public float disableTime, camraWaitTime, delayVFX;
	public Camera mainCamera;
	public GameObject storyRoot,
	storyPanel;
	public LayerMask storyLayer,everything;
  public GameObject bgMainMenu;
	public Color cameraColor;
	void Start () {
		meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.EVLARA_Screen);
		LoadingBar.gameObject.SetActive(false);
		UIRoot.root.backGround.transform.position=new Vector3(mainCamera.transform.position.x,mainCamera.transform.position.y,0);
    UIRoot.root.bgBlur.enabled=true;
		bgMainMenu.SetActive(true);
		// disableTime, set in the Inspector, is the wait before rootEvlara appears.
		Invoke("HideThis",disableTime);
	}
	void HideThis(){
		rootEvlara.SetActive(true);
		StartCoroutine(SplashLogo());
	}
	IEnumerator SplashLogo(){
		yield return new WaitForSeconds(1);
		meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Splash_Screen);
		rootEvlara.SetActive(false);
		loadingScreen.SetActive(true);
		splashLogo.gameObject.SetActive(true);
		LoadingBar.gameObject.SetActive(true);
		// delayVFX decides when loadingObject appears and the mask timer starts.
		Invoke("pauseVFX",delayVFX);

	}
	void pauseVFX(){
		loadingObject.gameObject.SetActive(true);
		StartCoroutine("hideSpash");
	}
	IEnumerator hideSpash(){
		yield return new WaitForSeconds(1.2f);
		spashMask.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		// The story culling mask and white background are set before root is hidden, and set again
		// in the story branch below.
		if(PlayerPrefs.GetInt("storyPlay") == 0){
			mainCamera.cullingMask = storyLayer;
			mainCamera.backgroundColor = Color.white;
		}
		root.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		if(PlayerPrefs.GetInt("storyPlay") == 0){
      meAudioController.instance.PlayBG_StoryFTUE();
      //Story Start
      meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Story_Start);
      UIRoot.root.bgBlur.enabled=false;
			bgMainMenu.SetActive(false);
      mainCamera.cullingMask = storyLayer;
      mainCamera.backgroundColor = Color.white;
      storyRoot.gameObject.SetActive(true);
			// storyRoot is placed at the camera's x and y with z at -9 before the camera zoom
			// runs.
			storyRoot.gameObject.transform.position=new Vector3(mainCamera.transform.position.x,mainCamera.transform.position.y,-9);
			yield return new WaitForSeconds(0.1f);
			meCameraController._instance.handleCameraZoom();
			storyPanel.SetActive(true);
			Invoke("startGameForFistTime",10f);
		}else{
      mainCamera.cullingMask = everything;
  		mainCamera.backgroundColor = cameraColor;
  		UIRoot.root.bgBlur.enabled=true;
			bgMainMenu.SetActive(true);
			UIRoot.root.menu.Show();
		}
	}
	public void ShowLoading(){

	}
	public void Hideloading(){
		Invoke("showCamera",camraWaitTime);
	}
	void showCamera(){
		
	}
	/// <summary>
	/// Ends the story run. It starts play through both the player controller and the menu, restarts
	/// the game and switches the music track. It then restores the full culling mask and the stored
	/// camera color. Finally it saves storyPlay as 1, so later launches go straight to the menu.
	/// </summary>
	void startGameForFistTime(){
		//Story complete
		meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Story_Complete);
		meGameManager.instance.mePlayerController.OnPlayButtonClicked();
		UIRoot.root.menu.OnPlayButtonClicked();
		meGameManager.instance.player.gameObject.SetActive(true);
		meGameManager.instance.RestartGame();
		//play new track
		meAudioController.instance.PlayBG_BuildingEntring();
     meAnalyticsManager.instance.SetFalse_Event("False");
		storyRoot.gameObject.SetActive(false);
    mainCamera.cullingMask = everything;
  	mainCamera.backgroundColor = cameraColor;

		PlayerPrefs.SetInt("storyPlay",1);
	}

}
