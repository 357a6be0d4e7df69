/*
 * Runs the settings panel as a UIBaseProperty screen. Show turns on the shared blurred background,
 * marks the game as out of play and fills the music and sound buttons from meGameManager's flags.
 * The toggle buttons flip those flags after a short animation delay. The back button plays the
 * panel's Out animation, then hides settings and shows the menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UISettings : UIBaseProperty {

    public string playStoreURL;
    public string appleStoreURL;

    [Header("------------Button Animation-----------")]
    public Animator rateButtonAnim;
    public Animator musicButtonAnim;
    public Animator audioButtonAnim;
    public Animator facebookButtonAnim;
    public Animator backButtonAnim;
    [Header("---------------------------------------")]

    private meSaveData saveData;
    public Button musicButton;
    public Button soundButton;

    public Text musicTxt;
    public Text soundTxt;

    public Text buildVersion;

    void Start ()
    {
        saveData = meSaveData.Instance;
    }

    public override void Show()
    {

        base.Show();
        UIRoot.root.hud.showInUIHUD();
        root.GetComponent<Animator>().SetTrigger("In");
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        updateUI();

        // Clearing isInGame keeps UIRoot's focus handler from opening the pause popup while this
        // panel is open.
        meGameManager.instance.gameState = meGameManager.GameState.Setting;
        UIRoot.root.isInGame = false;
    }

    private void updateUI()
    {
        if (meGameManager.instance.musicEnable)
        {
            musicTxt.text = "ON";
            musicButton.image.sprite = UIRoot.root.musicOn;
        }
        else
        {
            musicTxt.text = "OFF";
            musicButton.image.sprite = UIRoot.root.musicOff;
        }

        if (meGameManager.instance.soundEnable)
        {
            soundTxt.text = "ON";
            soundButton.image.sprite = UIRoot.root.soundOn;
        }
        else
        {
            soundButton.image.sprite = UIRoot.root.soundOff;
            soundTxt.text = "OFF";
        }

       
        // Shows the player-settings version with a prefix, so 1.4 becomes v.1.4.
        buildVersion.text = "v." + Application.version;

    }

    public override void Hide()
    {
        UIRoot.root.backGround.enabled = false;
        // Puts the main menu image back on the shared background sprite while disabling it, so
        // whatever enables it next starts from that image.
        UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
        UIRoot.root.bgBlur.enabled = false;

        base.Hide();
    }

    public override void HideRoot()
    {
        base.HideRoot();

    }
    public override void ShowRoot()
    {
        base.ShowRoot();

    }

    public void OnRateButtonClicked()
    {
        // The click is ignored while meGameManager reports a pending button click. The store page
        // opens 0.1 s after the rate button's In trigger.
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            rateButtonAnim.SetTrigger("In");
            Invoke("showRateMenu", 0.1f);
            meGameManager.instance.ButtonClicked();
        }
    }

    private void showRateMenu()
    {
        Application.OpenURL(playStoreURL);
    }

    public void OnFacebookButtonClicked()
    {
        if (!meGameManager.instance.isAnyButtonClicked)
        {
            Application.OpenURL("https://www.facebook.com/ExampleStudioPage/");
            meGameManager.instance.ButtonClicked();
        }
    }

    private void showFacebookMenu()
    {
        UIPopups.root.uiLogOutManager.Show();
    }

    public void OnMoreButtonClicked()
    {
        meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.More_From_EVLARA);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void OnAchievementButtonClicked()
    {
    }

    public void OnLeaderboardButtonClicked()
    {
     
    }

    public void OnSoundButtonClicked()
    {
        audioButtonAnim.SetTrigger("In");
        Invoke("showSoundMenu", 0.1f);
    }

    private void showSoundMenu()
    {
        // Only flips the sound flag and the button's look; unlike the music toggle, it makes no
        // audio call here.
        if (meGameManager.instance.soundEnable)
        {
            soundButton.image.sprite = UIRoot.root.soundOff;
            soundTxt.text = "OFF";
            meGameManager.instance.soundEnable = false;
        }
        else
        {
            soundButton.image.sprite = UIRoot.root.soundOn;
            soundTxt.text = "ON";
            meGameManager.instance.soundEnable = true;
        }
    }


    public void OnMusicButtonClicked()
    {
        musicButtonAnim.SetTrigger("In");
        Invoke("showMusicMenu", 0.1f);
        meGameManager.instance.ButtonClicked();
    }

    private void showMusicMenu()
    {
        // Flips musicEnable and stops or resumes the music, keeping the button sprite, label and
        // flag in step.
        if (meGameManager.instance.musicEnable)
        {
            musicButton.image.sprite = UIRoot.root.musicOff;
            musicTxt.text = "OFF";
            meGameManager.instance.musicEnable = false;
            meAudioController.instance.StopMusicPlaying();
        }
        else
        {
            musicButton.image.sprite = UIRoot.root.musicOn;
            musicTxt.text = "ON";
            meGameManager.instance.musicEnable = true;
            meAudioController.instance.PlayMusicStopped();
        }
    }


    public void OnBackButtonClicked()
    {
        backButtonAnim.SetTrigger("In");
        // The coroutine is started by name, so StopCoroutine with the same string can stop it.
        StartCoroutine("showMenuPanel");
    }

    private IEnumerator showMenuPanel()
    {
        // Waits 0.1 s after the back button's trigger, fires Out, then waits 0.3 s before hiding:
        // 0.4 s in all. WaitForSeconds uses scaled time, so with Time.timeScale at 0 the panel
        // does not close.
        yield return new WaitForSeconds(0.1f);
        root.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.3f);

        UIRoot.root.settings.Hide();
        UIRoot.root.menu.Show();
    }

}
