/*
 * Tracks three visible missions drawn in order from a pool, and a rank ladder fed by the stars
 * those missions award, and drives the mission report popup that plays those stars. Progress
 * arrives through cs_MissionEventHandler's static event and is kept in PlayerPrefs; a finished
 * mission is queued in completeMission, and skipMission queues one in exchange for coins. starVFX
 * then lights one star per call to PlayStars, and isMissionCompleted swaps the finished card and
 * restarts starVFX until the queue is empty. When the star count reaches the target rank's
 * requirement, isRankUp advances lastRankIndex, unlocknewRank animates the reward, and
 * updateStarPattern resumes the remaining stars. Time.timeScale is raised during playback and set
 * back to 1 only in exitMissionReportPopUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cs_MissionController : MonoBehaviour
{
    public delegate void onMissionPopup(int id, int taskValue);

    /// <summary>
    /// Raised once per finished mission from OnMissionCompleteCheck, with the card's index in
    /// currentMission and the increment that finished it. It is invoked directly, so at least one
    /// listener must be attached before a mission can complete, or the call throws
    /// NullReferenceException.
    /// </summary>
    public static event cs_MissionController.onMissionPopup onMissionPopUpCheck;

    public delegate void setMissionUI();

    public static event cs_MissionController.setMissionUI missionUIset;

    /// <summary>
    /// Full mission pool in play order. OnMissionCompleteCheck indexes it by a mission's id, so an
    /// entry's id must equal its position for the right pool entry to be flagged.
    /// </summary>
    public List<misssonList> misssion = new List<misssonList>();

    /// <summary>
    /// Rank ladder in order; lastRankIndex points into it.
    /// </summary>
    public List<rankList> rank = new List<rankList>();

    /// <summary>
    /// Cards currently shown. generateMisson fills them with misssion[0..2], and isMissionCompleted
    /// refills them one at a time. An entry's index is the card slot used by the UI arrays and the
    /// animator trigger names.
    /// </summary>
    public List<misssonList> currentMission = new List<misssonList>();

    /// <summary>
    /// Holds the rank being worked toward, and only element 0 is read. Before the first rank-up it
    /// stays empty until the requirement is met, and then rank[0] is added.
    /// </summary>
    public List<rankList> currentRank = new List<rankList>();

    public List<rankList> completeRank = new List<rankList>();

    /// <summary>
    /// Queue of finished or skipped missions whose stars have not been played yet. starVFX and
    /// isMissionCompleted always work on element 0, and isMissionCompleted removes it once its card
    /// has been handled.
    /// </summary>
    public List<misssonList> completeMission = new List<misssonList>();

    /// <summary>
    /// Number of replacement missions drawn from the pool so far; after the increment, the next
    /// card is misssion[lastMissionIndex + completedMissionCount].
    /// </summary>
    public int completedMissionCount;

    /// <summary>
    /// Index in rank of the rank being worked toward. While it is 0, code reads rank[0] directly;
    /// from 1 on, it reads currentRank[0].
    /// </summary>
    public int lastRankIndex;

    /// <summary>
    /// Position in misssion of the last of the three starting cards.
    /// </summary>
    private int lastMissionIndex = 2;

    private int totalStarsEarned;

    /// <summary>
    /// Star of completeMission[0] at which starVFX resumes after a rank-up interrupted it; it is
    /// reset to 0 as soon as it is read.
    /// </summary>
    private int starsPlayed;

    /// <summary>
    /// Seconds LerpObjectFirstTime takes to bring the rank-up badge to full scale.
    /// </summary>
    private float timeOfTravel = 2f;

    private float currentTime;

    private float normalizedValue;

    public RectTransform imageMove;

    public RectTransform endPostion;

    /// <summary>
    /// Multiplied by Time.deltaTime to form the SmoothDamp smooth time in Counter; at 60 fps that
    /// comes to about 0.083 s.
    /// </summary>
    private float speed = 5f;

    /// <summary>
    /// Current animated value of the reward counter, moving toward rankUpCoinValue.
    /// </summary>
    private float min;

    private float refVelocity;

    private int startFrom;

    /// <summary>
    /// Set by StartCounter; while it is true, Update advances the reward counter every frame.
    /// </summary>
    private bool isUpdateCounter;

    private bool finishedCounter;

    /// <summary>
    /// True when every star of completeMission[0] has been played without a rank-up, which lets
    /// starVFX go on to the card swap.
    /// </summary>
    private bool canGoForMissionComplete;

    private bool canGoForRankUP;

    /// <summary>
    /// Slot of the next star to light inside the active star pattern. PlayStars advances it
    /// together with starupValue, and ResetStarIndexes sets it to zero. Parameters named starIndex
    /// or index in this class are the pattern number instead.
    /// </summary>
    public int starIndex;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable ties progress updates to the component being
    /// active. Removal with a new delegate works because delegates compare equal by target and
    /// method.
    /// </summary>
    public void OnEnable()
    {
        cs_MissionEventHandler.OnMissionCompleteCheck += new cs_MissionEventHandler.OnMissionComplete(this.OnMissionCompleteCheck);
    }

    public void OnDisable()
    {
        cs_MissionEventHandler.OnMissionCompleteCheck -= new cs_MissionEventHandler.OnMissionComplete(this.OnMissionCompleteCheck);
    }

    /// <summary>
    /// Fills the starting cards only when none were set up in the Inspector or earlier.
    /// </summary>
    private void Start()
    {
        if (this.currentMission.Count == 0)
        {
            this.generateMisson();
        }
    }

    /// <summary>
    /// Adds taskQuantity, the amount just done, to the stored total and compares the result against
    /// the mission's own taskQuantity, which is the goal. For example, a stored 4 plus 3 gives 7,
    /// which completes a goal of 5.
    /// </summary>
    public void OnMissionCompleteCheck(misssonList csMissionName, int indexValue, int taskQuantity)
    {
        // Progress is stored in PlayerPrefs under missionName, an underscore and id, so it
        // persists between sessions; the key is created at 0 the first time.
        if (!PlayerPrefs.HasKey(csMissionName.missionName + "_" + csMissionName.id))
        {
            PlayerPrefs.SetInt(csMissionName.missionName + "_" + csMissionName.id, 0);
        }
        int progress = PlayerPrefs.GetInt(csMissionName.missionName + "_" + csMissionName.id);
        progress += taskQuantity;
        csMissionName.currentCompleteTask = progress;
        PlayerPrefs.SetInt(csMissionName.missionName + "_" + csMissionName.id, progress);
        // On completion the mission is queued for star playback and its stars are counted at once.
        // Setting isMissionChange makes cs_MissionEventHandler skip this card from then on; the
        // same flag is also set on the pool entry at index id.
        if (progress >= csMissionName.taskQuantity)
        {
            this.completeMission.Add(this.currentMission[indexValue]);
            meGameManager.instance.totalStarEarned += this.currentMission[indexValue].starValue;
            this.currentMission[indexValue].isMissionChange = true;
            this.misssion[this.currentMission[indexValue].id].isMissionChange = true;
            cs_MissionController.onMissionPopUpCheck(indexValue, taskQuantity);
            // Only star values 1, 2 and 3 send an analytics event; any other value sends none.
            if (this.currentMission[indexValue].starValue == 1)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Mission_Completed_1_Star);
            }
            else if (this.currentMission[indexValue].starValue == 2)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Mission_Completed_2_Star);
            }
            else if (this.currentMission[indexValue].starValue == 3)
            {
                meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Mission_Completed_3_Star);
            }
        }
    }

    /// <summary>
    /// Needs at least three entries in misssion, and does nothing if cards already exist.
    /// </summary>
    public void generateMisson()
    {
        if (this.currentMission.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                this.currentMission.Add(this.misssion[i]);
            }
        }
    }

    /// <summary>
    /// Appends rank[0] and keeps any existing entries; elsewhere only currentRank[0] is read.
    /// </summary>
    public void generateRank()
    {
        this.currentRank.Add(this.rank[0]);
    }

    /// <summary>
    /// Chooses the star pattern from the required star count and starts starVFX on it: 3, 5, 7, 9,
    /// 13 and 15 map to patterns 0 to 5, and any other requirement starts nothing. The requirement
    /// comes from currentRank[0] once lastRankIndex, read through
    /// meGameManager.instance.missionController, is at least 1, and from rank[0] otherwise. For
    /// example, a rank needing 9 stars plays pattern 3.
    /// </summary>
    public void updateStarPattern()
    {
        if (meGameManager.instance.missionController.lastRankIndex >= 1)
        {
            if (this.currentRank[0].starRequire == 3)
            {
                base.StartCoroutine(this.starVFX(0));
            }
            else if (this.currentRank[0].starRequire == 5)
            {
                base.StartCoroutine(this.starVFX(1));
            }
            else if (this.currentRank[0].starRequire == 7)
            {
                base.StartCoroutine(this.starVFX(2));
            }
            else if (this.currentRank[0].starRequire == 9)
            {
                base.StartCoroutine(this.starVFX(3));
            }
            else if (this.currentRank[0].starRequire == 13)
            {
                base.StartCoroutine(this.starVFX(4));
            }
            else if (this.currentRank[0].starRequire == 15)
            {
                base.StartCoroutine(this.starVFX(5));
            }
        }
        else if (this.rank[0].starRequire == 3)
        {
            base.StartCoroutine(this.starVFX(0));
        }
        else if (this.rank[0].starRequire == 5)
        {
            base.StartCoroutine(this.starVFX(1));
        }
        else if (this.rank[0].starRequire == 7)
        {
            base.StartCoroutine(this.starVFX(2));
        }
        else if (this.rank[0].starRequire == 9)
        {
            base.StartCoroutine(this.starVFX(3));
        }
        else if (this.rank[0].starRequire == 13)
        {
            base.StartCoroutine(this.starVFX(4));
        }
        else if (this.rank[0].starRequire == 15)
        {
            base.StartCoroutine(this.starVFX(5));
        }
    }

    /// <summary>
    /// Sum of starValue over the queued missions; 0 when the queue is empty.
    /// </summary>
    private int getCompletedMissionStars()
    {
        int stars = 0;
        for (int i = 0; i < this.completeMission.Count; i++)
        {
            stars += this.completeMission[i].starValue;
        }
        return stars;
    }

    /// <summary>
    /// Plays the stars for completeMission[0] one at a time. It breaks out as soon as a rank-up is
    /// reached, keeping the stars already played so that the run after the rank-up goes on from the
    /// next one, and otherwise moves on to swapping the mission card, which then calls back into
    /// this routine for the next completed mission.
    /// </summary>
    private IEnumerator starVFX(int starIndex)
    {
        // Playback runs at double speed, and because WaitForSeconds follows Time.timeScale, each
        // wait below takes half as long in real time. The pattern number is saved so that
        // isMissionCompleted can restart this routine on the same pattern.
        Time.timeScale = 2f;
        meGameManager.instance.starIndexValueForStar = starIndex;
        this.canGoForMissionComplete = true;
        yield return new WaitForSeconds(1f);
        if (this.completeMission != null && this.completeMission.Count > 0)
        {
            // starsPlayed is read and then cleared, so a saved resume point is used only once.
            int i = this.starsPlayed;
            this.starsPlayed = 0;
            while (i < this.completeMission[0].starValue)
            {
                // Shows the mission's card as completed before each star.
                for (int j = 0; j < this.currentMission.Count; j++)
                {
                    if (this.currentMission[j].id == this.completeMission[0].id)
                    {
                        meGameManager.instance.missionController.missionCompleteUI(j);
                    }
                }
                yield return new WaitForSeconds(0.3f);
                // PlayStars returns true when it triggered a rank-up instead of lighting a star.
                // That star was not counted, so saving i makes the resumed run replay it against
                // the new rank.
                if (PlayStars(starIndex))
                {
                    this.starsPlayed = i;
                    this.canGoForMissionComplete = false;
                    break;
                }
                this.canGoForMissionComplete = true;
                yield return new WaitForSeconds(1f);
                i++;
            }
            if (this.canGoForMissionComplete)
            {
                yield return new WaitForSeconds(1f);
                // Whether the card swap happens depends on isShowMissionMenu. If it reports false,
                // isMissionCompleted does nothing, so the queue entry is not removed and starVFX
                // is not restarted.
                UIPopups.root.missionReportPop.changeMissionCard = meGameManager.instance.mePlayerController.isShowMissionMenu();
                base.StartCoroutine(this.isMissionCompleted());
            }
        }
        else if (this.completeMission.Count == 0)
        {
            if (meGameManager.instance.missionController.lastRankIndex >= 1)
            {
                if (this.currentRank[0].starRequire == meGameManager.instance.starupValue)
                {
                    this.currentRank[0].isRankUp = true;
                    this.ResetStarIndexes(starIndex);
                    this.isRankUp();
                }
                else
                {
                    this.closeMissionPopRequest();
                }
            }
            else if (this.rank[0].starRequire == meGameManager.instance.starupValue)
            {
                // Before the first rank-up currentRank is still empty, so rank[0] is added first
                // for ResetStarIndexes and isRankUp to read.
                this.currentRank.Add(this.rank[0]);
                this.currentRank[0].isRankUp = true;
                this.ResetStarIndexes(starIndex);
                this.isRankUp();
            }
            else
            {
                this.closeMissionPopRequest();
            }
        }
    }

    /// <summary>
    /// Clears both card-change flags, saves the next star slot and leaves the popup after 1 s; the
    /// delay of Invoke follows Time.timeScale.
    /// </summary>
    private void closeMissionPopRequest()
    {
        UIPopups.root.missionReportPop.changeMissionCard = false;
        UIPopups.root.missionReportPop.changeRankCard = false;
        meGameManager.instance.starIndexValueForStar = this.starIndex;
        base.Invoke("exitMissionReportPopUp", 1f);
    }

    /// <summary>
    /// Lights one star in pattern index and reports whether a rank-up happened instead. While the
    /// requirement is above starupValue, the slot at starIndex and its first child are shown and
    /// both counters advance. When the two are equal, the rank-up runs and no star is lit; when the
    /// requirement is lower, nothing happens. For example, with a requirement of 5 and starupValue
    /// 4, one call lights the fifth slot and raises starupValue to 5, and the next call returns
    /// true.
    /// </summary>
    private bool PlayStars(int index)
    {
        UIRoot.root.missionUI.starPattern[index].SetActive(true);
        if (meGameManager.instance.missionController.lastRankIndex >= 1)
        {
            if (this.currentRank[0].starRequire > meGameManager.instance.starupValue)
            {
                UIRoot.root.missionUI.starPattern[index].GetComponent<cs_StarPattern>().starObject[this.starIndex].gameObject.SetActive(true);
                UIRoot.root.missionUI.starPattern[index].GetComponent<cs_StarPattern>().starObject[this.starIndex].transform.GetChild(0).gameObject.SetActive(true);
                this.starIndex++;
                meGameManager.instance.starupValue++;
            }
            else if (this.currentRank[0].starRequire == meGameManager.instance.starupValue)
            {
                this.currentRank[0].isRankUp = true;
                this.ResetStarIndexes(index);
                this.isRankUp();
                return true;
            }
        }
        else if (this.rank[0].starRequire > meGameManager.instance.starupValue)
        {
            UIRoot.root.missionUI.starPattern[index].GetComponent<cs_StarPattern>().starObject[this.starIndex].gameObject.SetActive(true);
            UIRoot.root.missionUI.starPattern[index].GetComponent<cs_StarPattern>().starObject[this.starIndex].transform.GetChild(0).gameObject.SetActive(true);
            this.starIndex++;
            meGameManager.instance.starupValue++;
        }
        else if (this.rank[0].starRequire == meGameManager.instance.starupValue)
        {
            this.currentRank.Add(this.rank[0]);
            this.currentRank[0].isRankUp = true;
            this.ResetStarIndexes(index);
            this.isRankUp();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets only when the requirement is exactly met: it sets starupValue and the slot index to
    /// zero and hides pattern id. When isRankUp calls it after PlayStars or starVFX already have,
    /// starupValue is 0, so nothing changes unless the requirement is 0.
    /// </summary>
    private void ResetStarIndexes(int id)
    {
        if (this.currentRank[0].starRequire == meGameManager.instance.starupValue)
        {
            meGameManager.instance.starupValue = 0;
            this.starIndex = 0;
            this.resetStar(id);
        }
    }

    /// <summary>
    /// Swaps the card of completeMission[0]. With missions left in the pool, it animates the card
    /// out, puts the next pool entry in its slot and animates it in; otherwise it plays the In
    /// trigger and removes the card. Trigger names are M, then the slot number, then Out or In, for
    /// example M1Out for slot 1.
    /// </summary>
    private IEnumerator isMissionCompleted()
    {
        if (UIPopups.root.missionReportPop.changeMissionCard)
        {
            for (int i = 0; i < this.currentMission.Count; i++)
            {
                if (this.currentMission[i].id == this.completeMission[0].id && this.currentMission[i].isMissionChange)
                {
                    // Holds the replacement index lastMissionIndex + completedMissionCount within
                    // misssion.Count. For example, with 10 missions a swap is allowed while the
                    // count is at most 6, and the new index is at most 2 + 7 = 9.
                    if (this.completedMissionCount < this.misssion.Count - 3)
                    {
                        yield return new WaitForSeconds(0.4f);
                        UIPopups.root.missionReportPop.animatorRoot.GetComponent<Animator>().SetTrigger("M" + i + "Out");
                        this.completedMissionCount++;
                        // With completedMissionCount going from 0 to 1, the new card is
                        // misssion[3], the entry right after the three starting ones.
                        this.currentMission[i] = this.misssion[this.lastMissionIndex + this.completedMissionCount];
                        yield return new WaitForSeconds(0.8f);
                        UIPopups.root.missionReportPop.animatorRoot.GetComponent<Animator>().SetTrigger("M" + i + "In");
                    }
                    else if (this.currentMission[i].id == this.completeMission[0].id)
                    {
                        yield return new WaitForSeconds(0.4f);
                        UIPopups.root.missionReportPop.animatorRoot.GetComponent<Animator>().SetTrigger("M" + i + "In");
                        yield return new WaitForSeconds(0.4f);
                        this.currentMission.RemoveAt(i);
                    }
                }
            }
            // The handled mission leaves the queue, all cards are redrawn in their uncompleted
            // look, and starVFX restarts by name on the saved pattern to play the next queued
            // mission.
            this.completeMission.RemoveAt(0);
            meGameManager.instance.missionController.UpdateUI();
            base.StartCoroutine("starVFX", meGameManager.instance.starIndexValueForStar);
        }
    }

    /// <summary>
    /// Time is set to 1.2 for the rank-up sequence. The id of the rank just reached is sent before
    /// that rank is removed, and rank[lastRankIndex] then becomes the target, so after the
    /// increment rank must hold at least lastRankIndex + 1 entries.
    /// </summary>
    private void isRankUp()
    {
        Time.timeScale = 1.2f;
        this.ResetStarIndexes(meGameManager.instance.starIndexValueForStar);
        meAnalyticsManager.instance.SetPlayer_Rank(this.currentRank[0].id.ToString());
        this.currentRank.RemoveAt(0);
        this.lastRankIndex++;
        this.currentRank.Add(this.rank[this.lastRankIndex]);
        this.updateRankSystem();
        base.StartCoroutine(this.unlocknewRank());
    }

    /// <summary>
    /// Runs the rank-up popup: it hides the rank card, shows the rank-up animation and badge, and
    /// counts up the reward of the rank just reached, rank[lastRankIndex - 1]. The reward is added
    /// to sessionCoinValue at once while Update animates the number shown, and rankUpCoinValue is
    /// cleared after the 4 s display. Finally, updateStarPattern starts starVFX again, which
    /// resumes from starsPlayed on the new rank's pattern.
    /// </summary>
    private IEnumerator unlocknewRank()
    {
        UIPopups.root.missionReportPop.animatorRoot.GetComponent<Animator>().SetTrigger("rankOut");
        yield return new WaitForSeconds(0.2f);
        UIPopups.root.missionReportPop.rankUpAnim.SetTrigger("In");
        UIPopups.root.missionReportPop.rankUpVFX.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        base.StartCoroutine("LerpObjectFirstTime");
        this.updateRankAfterRankUp();
        yield return new WaitForSeconds(0.3f);
        this.StartCounter(this.rank[this.lastRankIndex - 1].rewardValue);
        int totalScore = meGameManager.instance.sessionCoinValue + meGameManager.instance.rankUpCoinValue;
        meGameManager.instance.sessionCoinValue = totalScore;
        UIRoot.root.hud.coinTextSession.text = totalScore.ToString();
        yield return new WaitForSeconds(4f);
        meGameManager.instance.rankUpCoinValue = 0;
        UIPopups.root.missionReportPop.rankUpAnim.SetTrigger("Out");
        yield return new WaitForSeconds(0.5f);
        this.rakOutUI();
        UIPopups.root.missionReportPop.animatorRoot.GetComponent<Animator>().SetTrigger("rankIn");
        UIPopups.root.missionReportPop.rankUpVFX.transform.localPosition = UIPopups.root.missionReportPop.rankUpVFX.transform.localPosition;
        UIPopups.root.missionReportPop.rankUpVFX.SetActive(false);
        UIPopups.root.missionReportPop.rankBadgeObject.SetActive(true);
        UIPopups.root.missionReportPop.changeRankCard = false;
        yield return new WaitForSeconds(0.2f);
        meGameManager.instance.backlogStarValue = 0;
        this.updateStarPattern();
    }

    /// <summary>
    /// Moves the rank-up effect toward vfxEndPos and grows the badge from half to full scale over
    /// timeOfTravel seconds. Each frame the effect lerps from its current position, so it closes in
    /// quickly, while the badge scale is linear, for example 0.75 after 1 of the 2 s.
    /// </summary>
    private IEnumerator LerpObjectFirstTime()
    {
        while (this.currentTime <= this.timeOfTravel)
        {
            this.currentTime += Time.deltaTime;
            this.normalizedValue = this.currentTime / this.timeOfTravel;
            UIPopups.root.missionReportPop.rankUpVFX.transform.localPosition = Vector3.Lerp(UIPopups.root.missionReportPop.rankUpVFX.transform.localPosition, UIPopups.root.missionReportPop.vfxEndPos.transform.localPosition, this.normalizedValue);
            UIPopups.root.missionReportPop.rankBadge.GetComponent<RectTransform>().localScale = Vector3.Lerp(new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1f, 1f, 1f), this.normalizedValue);
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Redraws every current card in its uncompleted look. The float casts avoid integer division,
    /// so 3 of 5 tasks gives a fill of 0.6 rather than 0. The star sprite is starImg[starValue -
    /// 1], so starValue must be at least 1.
    /// </summary>
    public void UpdateUI()
    {
        for (int i = 0; i < this.currentMission.Count; i++)
        {
            UIRoot.root.missionUI.missionTextMission[i].text = this.currentMission[i].missionName;
            float fillAmount = (float)this.currentMission[i].currentCompleteTask / (float)this.currentMission[i].taskQuantity;
            UIRoot.root.missionUI.progressBarImgMission[i].fillAmount = fillAmount;
            UIRoot.root.missionUI.progressValueMission[i].text = this.currentMission[i].currentCompleteTask + "/" + this.currentMission[i].taskQuantity;
            UIRoot.root.missionUI.skipValueMission[i].text = this.currentMission[i].skipCoinValue.ToString();
            UIRoot.root.missionUI.starImageMission[i].sprite = UIRoot.root.missionUI.starImg[this.currentMission[i].starValue - 1];
            UIRoot.root.missionUI.missionPanel[i].sprite = UIRoot.root.missionUI.missionUncomplete;
            UIRoot.root.missionUI.skipButton[i].gameObject.SetActive(true);
            UIRoot.root.missionUI.missionProgresstext[i].SetActive(true);
            UIRoot.root.missionUI.missionComplete[i].SetActive(false);
            UIRoot.root.missionUI.missionText[i].color = Color.white;
            UIRoot.root.missionUI.loadingbarFront[i].SetActive(true);
        }
    }

    /// <summary>
    /// Gives one card slot the completed look, the opposite of what UpdateUI sets.
    /// </summary>
    public void missionCompleteUI(int index)
    {
        UIRoot.root.missionUI.missionPanel[index].sprite = UIRoot.root.missionUI.missonComplete;
        UIRoot.root.missionUI.skipButton[index].gameObject.SetActive(false);
        UIRoot.root.missionUI.missionProgresstext[index].SetActive(false);
        UIRoot.root.missionUI.missionComplete[index].SetActive(true);
        UIRoot.root.missionUI.missionText[index].color = Color.black;
        UIRoot.root.missionUI.loadingbarFront[index].SetActive(false);
    }

    /// <summary>
    /// Hides the first starRequire slots of the current rank and then the pattern itself, so the
    /// pattern needs at least that many star objects.
    /// </summary>
    private void resetStar(int starIndex)
    {
        for (int i = 0; i < this.currentRank[0].starRequire; i++)
        {
            UIRoot.root.missionUI.starPattern[starIndex].GetComponent<cs_StarPattern>().starObject[i].transform.GetChild(0).gameObject.SetActive(false);
            UIRoot.root.missionUI.starPattern[starIndex].GetComponent<cs_StarPattern>().starObject[i].gameObject.SetActive(false);
        }
        UIRoot.root.missionUI.starPattern[starIndex].SetActive(false);
    }

    /// <summary>
    /// Shows slots 0 to starupValue - 1 of the pattern with their first child hidden.
    /// </summary>
    public void inGameStartStarReset(int starIndex)
    {
        for (int i = 0; i < meGameManager.instance.starupValue; i++)
        {
            UIRoot.root.missionUI.starPattern[starIndex].GetComponent<cs_StarPattern>().starObject[i].transform.GetChild(0).gameObject.SetActive(false);
            UIRoot.root.missionUI.starPattern[starIndex].GetComponent<cs_StarPattern>().starObject[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the rank labels and badges according to lastRankIndex. Above 1, the reached rank is
    /// rank[lastRankIndex - 1] and the target shown is currentRank[0]. At 1 or 0, the reached label
    /// reads TRAINEE with a black badge, and rank[0]'s name and badge fill the new-rank slots. For
    /// example, at 3 the label shows rank[2] and the new badge is rankBadge[3].
    /// </summary>
    public void updateRankSystem()
    {
        if (meGameManager.instance.missionController.lastRankIndex > 1)
        {
            UIRoot.root.missionUI.lastRankBadge.color = Color.white;
            UIRoot.root.missionUI.rankName.text = this.rank[this.lastRankIndex - 1].rankName;
            UIRoot.root.missionUI.lastRankBadge.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
            UIRoot.root.missionUI.newRankBadge.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex];
            UIRoot.root.missionUI.newRankName.text = this.currentRank[0].rankName;
            UIRoot.root.missionUI.newRankBadgePop.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex];
        }
        else if (meGameManager.instance.missionController.lastRankIndex == 1)
        {
            UIRoot.root.missionUI.rankName.text = "TRAINEE";
            UIRoot.root.missionUI.lastRankBadge.color = Color.black;
            UIRoot.root.missionUI.newRankBadge.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
            UIRoot.root.missionUI.newRankName.text = meGameManager.instance.missionController.rank[0].rankName;
            UIRoot.root.missionUI.newRankBadgePop.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
        }
        else
        {
            UIRoot.root.missionUI.rankName.text = "TRAINEE";
            UIRoot.root.missionUI.lastRankBadge.color = Color.black;
            UIRoot.root.missionUI.newRankBadge.sprite = UIRoot.root.missionUI.rankBadge[0];
            UIRoot.root.missionUI.newRankName.text = this.rank[0].rankName;
            UIRoot.root.missionUI.newRankBadgePop.sprite = UIRoot.root.missionUI.rankBadge[0];
        }
    }

    /// <summary>
    /// Points every rank slot, the new-rank ones included, at the rank just reached. It needs
    /// lastRankIndex to be at least 1, which isRankUp ensures before this runs.
    /// </summary>
    public void updateRankAfterRankUp()
    {
        UIRoot.root.missionUI.lastRankBadge.color = Color.white;
        UIRoot.root.missionUI.rankName.text = this.rank[this.lastRankIndex - 1].rankName;
        UIRoot.root.missionUI.lastRankBadge.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
        UIRoot.root.missionUI.newRankBadge.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
        UIRoot.root.missionUI.newRankName.text = this.rank[this.lastRankIndex - 1].rankName;
        UIRoot.root.missionUI.newRankBadgePop.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex - 1];
    }

    /// <summary>
    /// Switches the popup badge to the next target rank once the rank-up animation ends.
    /// </summary>
    public void rakOutUI()
    {
        UIRoot.root.missionUI.newRankBadgePop.sprite = UIRoot.root.missionUI.rankBadge[this.lastRankIndex];
    }

    /// <summary>
    /// Restores normal time after playback sped it up, and returns from the report popup to the
    /// result screen.
    /// </summary>
    private void exitMissionReportPopUp()
    {
        Time.timeScale = 1f;
        UIRoot.root.ReplaceNavigationFromTo(UIPopups.root.missionReportPop.gameObject, UIRoot.root.result.gameObject);
        UIPopups.root.missionReportPop.HideRoot();
    }

    /// <summary>
    /// Spends coins to finish the card at indexValue at once. The card is queued and its stars are
    /// counted as in OnMissionCompleteCheck, but no PlayerPrefs progress is written, no popup event
    /// is raised, and only the card entry, not the pool entry, is flagged. Other indexes are passed
    /// over, and the pause screen is refreshed on every pass of the loop. With too few coins, the
    /// not-enough-coins popup opens instead.
    /// </summary>
    public void skipMission(int indexValue)
    {
        for (int i = 0; i < meGameManager.instance.missionController.currentMission.Count; i++)
        {
            if (i == indexValue)
            {
                if (meGameManager.instance._totalCoins >= this.currentMission[i].skipCoinValue)
                {
                    meGameManager.instance._totalCoins -= this.currentMission[i].skipCoinValue;
                    meGameManager.instance.checkSpendCoinMission(this.currentMission[i].skipCoinValue);
                    meGameManager.instance.updateHUDCoin();
                    this.completeMission.Add(this.currentMission[i]);
                    meGameManager.instance.totalStarEarned += this.currentMission[i].starValue;
                    this.currentMission[i].isMissionChange = true;
                    meAnalyticsManager.instance.SetMission_SkipEvent(this.currentMission[i].missionName.ToString());
                }
                else
                {
                    base.StartCoroutine("showNotEnoughCoin");
                }
            }
            UIRoot.root.pause.UpdateUI();
        }
    }

    /// <summary>
    /// Waits in real time, so it still runs when Time.timeScale is 0. uiName records whether the
    /// report popup or the pause screen opened the shop.
    /// </summary>
    private IEnumerator showNotEnoughCoin()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        UIPopups.root.inLevelShopManager.uiName = UIPopups.root.missionReportPop.root.activeSelf ? "missionController" : "pause";
        UIPopups.root.notEnoughCoinManager.Show();
        yield break;
    }

    /// <summary>
    /// While the counter runs, Counter moves it each frame; once Counter returns false, the exact
    /// target is shown and the counter stops.
    /// </summary>
    private void Update()
    {
        if (this.isUpdateCounter && !this.Counter())
        {
            this.startFrom = meGameManager.instance.rankUpCoinValue;
            this.isUpdateCounter = false;
            this.min = 0f;
            UIRoot.root.missionUI.rewardValueText.text = this.startFrom.ToString();
        }
    }

    /// <summary>
    /// Uses SmoothDamp to move min toward rankUpCoinValue, and shows its whole-number part while
    /// the gap is above 1. For a target of 500, it shows rising values until min passes 499, then
    /// returns false so that Update writes 500.
    /// </summary>
    private bool Counter()
    {
        bool result = true;
        this.min = Mathf.SmoothDamp(this.min, meGameManager.instance.rankUpCoinValue, ref this.refVelocity, this.speed * Time.deltaTime);
        if (meGameManager.instance.rankUpCoinValue - this.min > 1f)
        {
            this.startFrom = (int)this.min;
            result = true;
            UIRoot.root.missionUI.rewardValueText.text = this.startFrom.ToString();
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Sets the target and restarts the count from 0; the animation itself happens in Update.
    /// </summary>
    public void StartCounter(int totalScore)
    {
        this.startFrom = 0;
        this.min = 0f;
        meGameManager.instance.rankUpCoinValue = totalScore;
        this.isUpdateCounter = true;
    }
}
