/*
 * Shows the end-of-run mission report. Showing it switches the HUD to the revive layout, refreshes
 * mission and rank data, and plays "In" on animatorRoot. It then resets the stars from the current
 * rank, or from the first rank when none has been reached. Both Hide and HideRoot play "Out", wait
 * 0.3 seconds, then call the matching base method and open the result screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using meUI;

public class UIMissionReportPopUp : UIBaseProperty
{
    public bool changeMissionCard;
    public bool changeRankCard;
    public Animator rankUpAnim;

    public GameObject rankUpVFX;
    public GameObject rankBadgeObject;
    public GameObject vfxStartPos, vfxEndPos;
    public GameObject rankBadge;

    public List<Animator> missionAnim = new List<Animator>();

    public override void Show()
    {
        base.Show();
        UIRoot.root.hud.showInReviveHUD();

        meGameManager.instance.missionController.UpdateUI();
        meGameManager.instance.missionController.updateRankSystem();

        animatorRoot.GetComponent<Animator>().SetTrigger("In");
        // lastRankIndex 0 means no rank yet, so the first entry of rank is used instead of
        // currentRank.
        if (meGameManager.instance.missionController.lastRankIndex >= 1)
        {
            meGameManager.instance.missionController.inGameStartStarReset(meGameManager.instance.missionController.currentRank[0].starIndex);
        }
        else
        {
            meGameManager.instance.missionController.inGameStartStarReset(meGameManager.instance.missionController.rank[0].starIndex);
        }
        StartCoroutine("changeCard");
    }

    /// <summary>
    /// updateStarPattern runs synchronously inside StartCoroutine, before the first yield; nothing
    /// follows the 1.5-second wait.
    /// </summary>
    IEnumerator changeCard()
    {
        meGameManager.instance.missionController.updateStarPattern();
        yield return new WaitForSeconds(1.5f);
    }

    public override void Hide()
    {
        StartCoroutine("hidePopUp");
    }

    public override void HideRoot()
    {
        animatorRoot.GetComponent<Animator>().SetTrigger("Out");
        Invoke("hideMissionReport", 0.3f);
    }

    void hideMissionReport()
    {
        base.HideRoot();
        UIRoot.root.result.Show();
    }
    
    IEnumerator hidePopUp()
    {
        animatorRoot.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.3f);
        base.Hide();
        UIRoot.root.result.Show();
    }
}
