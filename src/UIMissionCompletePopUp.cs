/*
 * Shows a mission-complete toast when the mission controller's onMissionPopUpCheck event fires,
 * with the mission's name and star sprite. It animates out and hides itself about two seconds
 * later. It stays hidden while the game is paused, on the result screen or in revive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMissionCompletePopUp : meUI.UIMonoProperty
{
    public Text missionText;
    public Image starImage;

    public Sprite star1, star2, star3;

    public void OnEnable()
    {
        cs_MissionController.onMissionPopUpCheck += onMissionPopUpCheck;
    }

    public void OnDisable()
    {
        cs_MissionController.onMissionPopUpCheck -= onMissionPopUpCheck;
    }

    public override void Show()
    {
        if ((meGameManager.instance.gameState != meGameManager.GameState.Pause) && (meGameManager.instance.gameState != meGameManager.GameState.ResultScreen) && (meGameManager.instance.gameState != meGameManager.GameState.Revive))
        {
            base.Show();
            root.GetComponent<Animator>().SetTrigger("In");
            StartCoroutine("exitMissionPop");
        }
    }

    public override void Hide()
    {
        base.Hide();
    }


    /// <summary>
    /// UpdateUI runs even when Show declined to open the popup, so the text and sprite still
    /// change.
    /// </summary>
    public void onMissionPopUpCheck(int id, int taskCount)
    {
        Show();
        UpdateUI(id, taskCount);
    }

    void UpdateUI(int idValue, int taskValue)
    {
        missionText.text = meGameManager.instance.missionController.currentMission[idValue].missionName.ToString();
        // Star values 1 and 2 pick their own sprites; any other value, including 0, falls through
        // to star3.
        if(meGameManager.instance.missionController.currentMission[idValue].starValue == 1)
        {
            starImage.sprite = star1;
        }
        else if(meGameManager.instance.missionController.currentMission[idValue].starValue == 2)
        {
            starImage.sprite = star2;
        }
        else
        {
            starImage.sprite = star3;
        }
    }

    IEnumerator exitMissionPop()
    {
        yield return new WaitForSecondsRealtime(1);
        root.GetComponent<Animator>().SetTrigger("Out");
        // The second wait uses scaled time, so the hide stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1f);
        Hide();
    }
}
