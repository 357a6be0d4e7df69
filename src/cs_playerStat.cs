/*
 * Shows the player statistics screen. Show turns on the UI HUD, the in-game background and blur,
 * fills every field from meGameManager through UpdateUI, and then plays "In". The counters are
 * written straight out as text. The rank section picks the current and next rank from
 * missionController.lastRankIndex and takes the matching badges from
 * UIRoot.root.missionUI.rankBadge. The mission bar shows completed missions as a fraction of all
 * missions. Going back plays "Out", waits 0.4 s of scaled time, restores the main menu background,
 * shows the menu root and then hides this panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cs_playerStat : UIBaseProperty
{
    [Header("------------------Mission State Data--------------------")]
    public Image userImg;
    public Image progressBar;
    public Image currentBadge;
    public Image nextBadge;
    public Text currentRank;
    public Text nextRank;
    public Text playerName;
    public Text missionCompleteText;
    public Text rankCompleteText;
    public Text floorRecord;
    public Text totalCoinCollected;
    public Text totalEnemyKilled;
    public Text totalHostageRescue;
    public Text deathByDynamicEnemy;
    public Text deathByStaticEnemy;
    public Text deathByLaserWalll;
    public Text totalVideoAdsWatched;
    public Text deathByMissile;


    public  override void Show()
    {
        base.Show();
        UIRoot.root.hud.showInUIHUD();

        //Show animations
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        // Filled before the "In" trigger, so the panel never animates in with stale values.
        UpdateUI();
        animatorRoot.GetComponent<Animator>().SetTrigger("In");
    }

    IEnumerator showStatPanel()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void UpdateUI()
    {
        floorRecord.text = meGameManager.instance.checkBestFloor().ToString();
        totalCoinCollected.text = meGameManager.instance._totalCoins.ToString();
        totalEnemyKilled.text = meGameManager.instance.TotalEnemyKilled.ToString();
        totalHostageRescue.text = meGameManager.instance.TotalHostageRescue.ToString();
        deathByDynamicEnemy.text = meGameManager.instance.DeathByDynamicEnemy.ToString();
        deathByStaticEnemy.text = meGameManager.instance.DeathByStaticEnemy.ToString();
        deathByLaserWalll.text = meGameManager.instance.DeathByLaseFence.ToString();
        totalVideoAdsWatched.text = meGameManager.instance.totalVideoAdsWatched.ToString();
        deathByMissile.text = meGameManager.instance.DeathByMissile.ToString();

        // Precondition for both branches: rank and rankBadge must hold at least lastRankIndex+1
        // entries. For example, lastRankIndex 2 shows rank[1] as current and rank[2] as next.
        if (meGameManager.instance.missionController.lastRankIndex >= 1)
        {
            currentRank.text = meGameManager.instance.missionController.rank[meGameManager.instance.missionController.lastRankIndex-1].rankName;
            nextRank.text = meGameManager.instance.missionController.rank[meGameManager.instance.missionController.lastRankIndex].rankName;
            currentBadge.sprite = UIRoot.root.missionUI.rankBadge[meGameManager.instance.missionController.lastRankIndex-1];
            currentBadge.color = Color.white;
            nextBadge.sprite = UIRoot.root.missionUI.rankBadge[meGameManager.instance.missionController.lastRankIndex];
            // The star target comes from currentRank[0], not from rank, in this branch.
            rankCompleteText.text = meGameManager.instance.starupValue.ToString() + " / " + meGameManager.instance.missionController.currentRank[0].starRequire.ToString();
        }
        else
        {
            currentRank.text = "TRAINEE";
            nextRank.text = meGameManager.instance.missionController.rank[meGameManager.instance.missionController.lastRankIndex].rankName;
            // At index 0 there is no earned rank. The current badge keeps its sprite but is tinted
            // black, and the next rank is rank[0].
            currentBadge.color = Color.black;
            nextBadge.sprite = UIRoot.root.missionUI.rankBadge[meGameManager.instance.missionController.lastRankIndex];
            rankCompleteText.text = meGameManager.instance.starupValue.ToString() + " / " + meGameManager.instance.missionController.rank[0].starRequire.ToString();
        }


        missionCompleteText.text = meGameManager.instance.missionController.completedMissionCount.ToString() + " / " + meGameManager.instance.missionController.misssion.Count.ToString();
        // For example, 3 of 12 missions gives 0.25. An empty misssion list gives 0f/0f, which is
        // NaN rather than an exception.
        float value = (float)meGameManager.instance.missionController.completedMissionCount /(float) meGameManager.instance.missionController.misssion.Count;

        progressBar.fillAmount = value;

    }

    public override void Hide()
    {
        base.Hide();

    }

    public override void ShowRoot()
    {
        base.ShowRoot();
    }

    public override void HideRoot()
    {
        base.HideRoot();
    }

    public void OnBackButtonClicked()
    {
        // Hide-Out Animations in case of error, use HideRoot instead (Doesn't have animations)
        StartCoroutine("hideStore");
    }

    /// <summary>
    /// Scaled-time wait: the background is reset only after the "Out" animation has had 0.4 s to
    /// play.
    /// </summary>
    IEnumerator hideStore()
    {
        //Hide animations
        animatorRoot.GetComponent<Animator>().SetTrigger("Out");

        yield return new WaitForSeconds(0.4f);
        UIRoot.root.backGround.enabled = false;
        UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
        UIRoot.root.bgBlur.enabled = false;
        // The menu root is shown before this panel's Hide, so the two overlap for that call.
        UIRoot.root.menu.ShowRoot();
        Hide();
    }
}
