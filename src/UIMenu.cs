/*
 * Runs the main menu screen. Showing it puts the HUD in its store layout, starts menu music, fills
 * in the best floor and rank, sets the game state to Menu and plays "In". Each button handler runs
 * only while isAnyButtonClicked is false and then calls ButtonClicked. Most handlers hide this
 * menu with an "Out" trigger and open the next screen after a short delay. Play runs startGame,
 * which hands control to the game manager, player controller and camera in two timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMenu : UIBaseProperty
{
    [Header("------------Button Animation-----------")]

    public Animator playButtonAnim;
    public Animator settingButtonAnim;
    public Animator storeButtonAnim;
    public Animator facebookButtonAnim;
    public Animator leaderboardButtonAnim;
    public GameObject fbGlowImg;
    public Text totalScore;
    public Text playerName;
    public Text rankName;
    public Image playerImg;
    public Image rankBadgeImg;

    /// <summary>
    /// Show and ShowRoot differ only in whether the base call comes before or after the coin text
    /// update.
    /// </summary>
    public override void Show()
    {
        UIRoot.root.hud.coinText.text = meGameManager.instance._totalCoins.ToString();
        base.Show();
        startMenu();
    }

    public override void ShowRoot()
    {
        base.ShowRoot();
        UIRoot.root.hud.coinText.text = meGameManager.instance._totalCoins.ToString();
        startMenu();
    }

    void startMenu()
    {
        UIRoot.root.hud.ShowInUIHUDWithStore();
        meAudioController.instance.PlayBG_UI();
        meObjectsPoolingManager.instance.player.DeactivateStealthMode();
        totalScore.text = meGameManager.instance.checkBestFloor().ToString();
        UIRoot.root.bgBlur.enabled = false;
        UIRoot.root.bgInGame.SetActive(false);
        UIRoot.root.backGround.enabled = true;
        // lastRankIndex counts from 1, with 0 meaning no rank yet. Index 3 shows rank[2] and
        // rankBadge[2], while 0 shows TRAINEE with the badge tinted black.
        if (meGameManager.instance.missionController.lastRankIndex >= 1)
        {
            rankBadgeImg.color = Color.white;
            rankName.text = meGameManager.instance.missionController.rank[(meGameManager.instance.missionController.lastRankIndex - 1)].rankName;
            rankBadgeImg.sprite = UIRoot.root.missionUI.rankBadge[(meGameManager.instance.missionController.lastRankIndex-1)];
        }
        else
        {
            rankName.text = "TRAINEE";
            rankBadgeImg.color = Color.black;
        }
        UIRoot.root.hud.coinPanelHUD.SetActive(true);
        root.GetComponent<Animator>().SetTrigger("In");
        meGameManager.instance.gameState = meGameManager.GameState.Menu;
        UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
        meGameManager.instance.cameraController.handleCameraZoom();
        meGameManager.instance.checkInternetAvailability();
    }

    /// <summary>
    /// Hide and HideRoot both trigger "Out" and wait 0.2 seconds before the base call. Hide uses a
    /// coroutine, and HideRoot uses Invoke by method name.
    /// </summary>
    public override void Hide()
    {
        StartCoroutine("hideMenu");
    }

    public override void HideRoot()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("hideRootPanel", 0.2f);
    }

    IEnumerator hideMenu()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.2f);
        base.Hide();
    }

    void hideRootPanel()
    {
        base.HideRoot();
    }

    public void OnPlayButtonClicked()
    {
        // The session coin count is cleared even when the click is rejected below.
        meGameManager.instance.sessionCoinValue = 0;
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            meGameManager.instance.playButtonClick++;
            // Analytics fires only on the second accepted play click; the counter keeps rising
            // after that.
            if (meGameManager.instance.playButtonClick == 2)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Play_button_2nd_time);
            }
            UIRoot.root.bgBlur.enabled = true;
            playButtonAnim.SetTrigger("In");
            StartCoroutine("startGame");
            meGameManager.instance.ButtonClicked();
        }
    }

    /// <summary>
    /// Runs in two steps. After 0.2 seconds the background goes and the menu starts hiding. After a
    /// further 0.3 seconds the in-game HUD, game state, player and camera are set up. The final
    /// coin text shows sessionCoinValue, which was zeroed on the click.
    /// </summary>
    IEnumerator startGame()
    {
        yield return new WaitForSeconds(0.2f);
        UIRoot.root.backGround.enabled = false;
        UIRoot.root.menu.Hide();
        meGameManager.instance.cameraController.setResolutionValue(meGameManager.instance.cameraController._yOffset);
        yield return new WaitForSeconds(0.3f);
        UIRoot.root.bgBlur.enabled = false;
        UIRoot.root.hud.showInGameHUD();
        meGameManager.instance.gameState = meGameManager.GameState.InGame;
        meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;
        UIRoot.root.isInGame = true;
        meGameManager.instance.player.transform.gameObject.SetActive(true);
        meGameManager.instance.mePlayerController.OnPlayButtonClicked();
        meGameManager.instance.RestartGame();
        meAudioController.instance.PlayBG_BuildingEntring();
        // ResetCamera comes before handleCameraZoom, so the zoom is applied to the reset camera.
        meGameManager.instance.cameraController.ResetCamera();
        meGameManager.instance.cameraController.handleCameraZoom();
        UIRoot.root.hud.coinText.text = meGameManager.instance.sessionCoinValue.ToString();
    }

    public void OnStoreButtonClicked()
    {
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            storeButtonAnim.SetTrigger("In");
            StartCoroutine("showStoreMenu");
            meGameManager.instance.ButtonClicked();
        }
    }

    /// <summary>
    /// The store opens at about the time this menu's 0.2-second hide completes.
    /// </summary>
    IEnumerator showStoreMenu()
    {
        HideRoot();
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgBlur.enabled = true;
        yield return new WaitForSeconds(0.2f);
        UIRoot.root.store.Show();
        UIRoot.root.store.uiName = "Menu";
    }

    public void OnOptionsButtonClicked()
    {
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            settingButtonAnim.SetTrigger("In");
            StartCoroutine("showSettingMenu");
            meGameManager.instance.ButtonClicked();
        }
    }

    IEnumerator showSettingMenu()
    {
        HideRoot();
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgBlur.enabled = true;
        yield return new WaitForSeconds(0.2f);
        UIRoot.root.settings.Show();
    }

    public void OnFacebookButtonClicked()
    {
        // Opens an external page in the system browser and leaves the menu as it is.
        Application.OpenURL("https://www.facebook.com/ExampleGamePage/");
    }

    /// <summary>
    /// Hides the menu, then opens the uifbManager panel with uiName "Menu" so that its cancel
    /// returns here.
    /// </summary>
    IEnumerator showFacebookMenu()
    {
        yield return new WaitForSeconds(0.1f);
        HideRoot();
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgBlur.enabled = true;
        yield return new WaitForSeconds(0.2f);
        UIPopups.root.uifbManager.Show();
        UIPopups.root.uifbManager.uiName = "Menu";
    }

    /// <summary>
    /// Does the same as showFacebookMenu but never shows the panel; it only sets its uiName.
    /// </summary>
    IEnumerator showNoInternectConnection()
    {
        yield return new WaitForSeconds(0.1f);
        HideRoot();
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgBlur.enabled = true;
        yield return new WaitForSeconds(0.2f);
        UIPopups.root.uifbManager.uiName = "Menu";
    }

    public void playerStatClick()
    {
        if(!meGameManager.instance.isAnyButtonClicked)
        {
            HideRoot();
            // The 0.4-second delay lets HideRoot's 0.2-second fade finish first.
            Invoke("showPlayerStat", 0.4f);
            meGameManager.instance.ButtonClicked();
        }
    }

    void showPlayerStat()
    {
        UIRoot.root.playerStat.Show();
    }

    public void storeButtonClick()
    {
        if(!meGameManager.instance.isAnyButtonClicked)
        {
            meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Coin_Plus_Button);
            StartCoroutine("showShop");
            meGameManager.instance.ButtonClicked();
        }
    }

    IEnumerator showShop()
    {
        // This is a real-time wait, so the shop opens even while Time.timeScale is 0. This menu is
        // not hidden first.
        yield return new WaitForSecondsRealtime(0.1f);
        UIPopups.root.inLevelShopManager.uiName = "menu";
        UIPopups.root.inLevelShopManager.Show();
    }
}
