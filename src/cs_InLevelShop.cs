/*
 * Runs the in-level coin shop popup. Show sets coinShop.uiName to "ingameStore" before refreshing
 * the cards, so UIShop writes the in-game labels and takes its in-game purchase branch. Hide plays
 * the Out animation and delays the base hide by 0.4 s of real time, so it also completes while the
 * game is paused. The card-pack handlers add fixed amounts of 50, 100, 200, 500 and 1000 coins.
 * The back button reopens the screen named in uiName.
 */
using System.Collections;
using meUI;
using UnityEngine;

public class cs_InLevelShop : UIMonoProperty
{
    public string uiName;

    public override void Show()
    {
        base.Show();
        // Must come before the refresh loop, which reads this value.
        meGameManager.instance.coinShop.uiName = "ingameStore";
        for (int index = 0; index < meGameManager.instance.coinShop.inGameShopCard.Count; ++index)
            meGameManager.instance.coinShop.inGameShopCard[index].setShopData();
        UIPopups.root.backPanel.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        this.root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void Hide()
    {
        this.root.GetComponent<Animator>().SetTrigger("Out");
        this.StartCoroutine("hideMenu");
    }

    private IEnumerator hideMenu()
    {
        yield return new WaitForSecondsRealtime(0.4f);
        base.Hide();
    }

    public void OnCardPackOneClicked()
    {
        meGameManager.instance.UpdateCoins(50, meGameManager.CoinCollectState.InUI);
    }

    public void OnCardPackTwoClicked()
    {
        meGameManager.instance.UpdateCoins(100, meGameManager.CoinCollectState.InUI);
    }

    public void OnCardPackThreeClicked()
    {
        meGameManager.instance.UpdateCoins(200, meGameManager.CoinCollectState.InUI);
    }

    public void OnCardPackFourClicked()
    {
        meGameManager.instance.UpdateCoins(500, meGameManager.CoinCollectState.InUI);
    }

    public void OnCardPackFiveClicked()
    {
        meGameManager.instance.UpdateCoins(1000, meGameManager.CoinCollectState.InUI);
    }

    /// <summary>
    /// Stops the revive timer at once. shopClose is set only after a 0.1 s real-time wait.
    /// </summary>
    public void onBackButtonClick()
    {
        UIRoot.root.revive.timerStarted = false;
        this.StartCoroutine("onCancelPanel");
    }

    private IEnumerator onCancelPanel()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        UIRoot.root.revive.shopClose = true;
        this.Hide();
        yield return new WaitForSecondsRealtime(0.4f);
        UIPopups.root.backPanel.SetActive(false);
        // Reopens the revive, pause, mission-complete or menu screen. Any other uiName only closes
        // the shop. The back panel is turned off either way.
        if (this.uiName == "revive")
            UIRoot.root.revive.Show();
        else if (this.uiName == "pause")
            UIRoot.root.pause.ShowRoot();
        else if (this.uiName == "missionController")
            UIPopups.root.missionCompletePop.Show();
        else if (this.uiName == "menu")
            UIRoot.root.menu.Show();
        UIPopups.root.backPanel.SetActive(false);
    }
}
