/*
 * A tutorial panel. Only HideRoot adds behaviour beyond the base class: it ends the tutorial and
 * returns to gameplay.
 */
using UnityEngine;
using Spine.Unity;

public class cs_tutorial : UIBaseProperty {
    public SkeletonGraphic HandFTU;
    public string animationName;

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void ShowRoot() {
        base.ShowRoot();
    }

   

    public override void HideRoot() {
        // Restores normal time so gameplay resumes once the tutorial closes.
        Time.timeScale = 1;
        UIRoot.root.tutorialPanel.SetActive(false);
        // Stores 1 under "parachuteTut" as a completion flag.
        PlayerPrefs.SetInt("parachuteTut", 1);
        UIRoot.root.bgBlur.enabled = false;
        UIRoot.root.bgInGame.SetActive(false);
        base.HideRoot();
        // Switches the HUD to its in-game form only after base.HideRoot has run.
        UIRoot.root.hud.showInGameHUD();
        meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.FTUE_Complete);
    }
}
