/*
 * Shows a popup when a purchase fails for lack of coins. It works while gameplay is paused: the
 * animator runs on unscaled time and the waits use WaitForSecondsRealtime. Show hides both store
 * particle effects, shows the back panel and logs an analytics screen event. Cancel and the store
 * button both check the top of the navigation stack. If the main store is on top, the popup closes
 * straight back into it. Otherwise, after half a second it reopens the in-game screen named by
 * inLevelShopManager.uiName, or it opens the in-level shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using meUI;

//UI to display when the player failed to buy item from InGameLevelShop
public class cs_NotEnoughCoin : UIMonoProperty {
    
    public override void Show() {
        UIRoot.root.mainStoreParticle.SetActive(false);
        UIRoot.root.inGameStoreParticle.SetActive(false);
        UIPopups.root.backPanel.SetActive(true);
        base.Show();
        meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Not_enough_Coins_Tap);
        // Unscaled time keeps the In/Out animations playing when Time.timeScale is zero.
        root.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        root.GetComponent<Animator>().SetTrigger("In");

    }

    public override void Hide() {
        root.GetComponent<Animator>().SetTrigger("Out");

        StartCoroutine("hideMenu");
    }

    IEnumerator hideMenu() {
        // A real-time wait, so the hide still finishes while the game is paused.
        yield return new WaitForSecondsRealtime(0.4f);
        base.Hide();
    }

    public void cancelButtonClick() {
        // Clears the revive timer flag before the cancel sequence starts.
        UIRoot.root.revive.timerStarted = false;
        StartCoroutine("onCancelPanel");
    }

    IEnumerator onCancelPanel() {
        UIRoot.root.revive.shopClose = true;
        // The last element of rootObjs is taken as the top screen. An empty list would throw
        // ArgumentOutOfRangeException.
        if (UIRoot.root.navigations.rootObjs[UIRoot.root.navigations.rootObjs.Count-1].gameObject.name=="CS_UIStore")
        {
            Hide();
            UIPopups.root.backPanel.SetActive(false);
            // Only the main store's particles come back on this path. The in-game ones stay off.
            UIRoot.root.mainStoreParticle.SetActive(true);
        }
        else {
            Hide();
            // Waits for the popup's "Out" animation before removing the back panel and reopening
            // the previous screen.
            yield return new WaitForSecondsRealtime(0.5f);
            UIPopups.root.backPanel.SetActive(false);

            // If uiName matches none of the three names, no screen is reopened, but the in-game
            // particles are still turned back on.
            if (UIPopups.root.inLevelShopManager.uiName == "revive")
            {
                UIRoot.root.revive.Show();
            }
            else if (UIPopups.root.inLevelShopManager.uiName == "pause")
            {
                UIRoot.root.pause.ShowRoot();
            }
            else if (UIPopups.root.inLevelShopManager.uiName == "missionController")
            {
                UIPopups.root.missionCompletePop.Show();
            }

            UIRoot.root.inGameStoreParticle.SetActive(true);
        }
    }

    public void storeButtonClicked() {
        Hide();
        if (UIRoot.root.navigations.rootObjs[UIRoot.root.navigations.rootObjs.Count-1].gameObject.name == "CS_UIStore")
        {
            // Invoke runs on scaled time, unlike the real-time coroutine used on the other branch.
            Invoke("showStoreShop", 0.5f);
        }
        else {
            StartCoroutine("showShop");
        }
    }

    IEnumerator showShop() {
        yield return new WaitForSecondsRealtime(0.5f);
        UIPopups.root.inLevelShopManager.Show();
    }

    void showStoreShop()
    {
        UIRoot.root.store.OnShopTabClicked();
        UIPopups.root.backPanel.SetActive(false);
    }

}
