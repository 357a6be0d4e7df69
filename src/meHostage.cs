/*
 * Drives one roof hostage: SetHostageStatus arms it and shows a tied animation, and the player's
 * first trigger contact afterwards frees it, plays its sound, raises the game manager's rescue
 * total and reports mission progress. The tied and free animations are chosen by the same
 * building-number test, and the random pick is kept in a field so the free animation matches the
 * tied one. A coroutine then shows the parachute bag after a tenth of a second and reports further
 * mission tasks.
 */
using UnityEngine;
using System.Collections;

public class meHostage : MonoBehaviour
{
    [SerializeField]
    meHostageAnimationController hostageAnimController;

    AudioSource audioSource;

    [SerializeField]
    GameObject parachuteBag;

    [SerializeField]
    GameObject rightSideFloorWall;

    /// <summary>
    /// hostageRescued is cleared by SetHostageStatus and set on rescue, so each arming counts at
    /// most one rescue; priyaRescued and chintamaniRescued gate the special hostages on buildings 3
    /// and 5.
    /// </summary>
    bool hostageRescued, priyaRescued, chintamaniRescued;

    /// <summary>
    /// Holds 0 to 3 from the last random tied pick; HostageFreeAnim reads it to play the matching
    /// free animation.
    /// </summary>
    int randomHostage;

    [SerializeField]
    float _Distance = 2;  



    void OnEnable()
    {
        
    }

    void Start()
    {

        // Hidden until a rescue; the coroutine enables it.
        parachuteBag.SetActive(false);
        audioSource = GetComponent<AudioSource>();



    }

    /// <summary>
    /// The rescued flag is reset only here, so a hostage must be armed again before another rescue
    /// can count.
    /// </summary>
    public void SetHostageStatus()
    {
        hostageRescued = false;
        rightSideFloorWall.SetActive(true);
        HostageTiedAnim();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Transform otherTransform = other.GetComponent<Transform>();

        // Only colliders carrying an mePlayer count, and the flag makes later contacts do nothing
        // until SetHostageStatus resets it.
        if (otherTransform.GetComponent<mePlayer>() != null && !hostageRescued)
        {
            HostageFreeAnim();
            hostageRescued = true;

            audioSource.Play();

            meGameManager.instance.TotalHostageRescue++;

            if (meGameManager.instance.missionController.misssion[47].isMissionChange == false && meGameManager.instance.TotalHostageRescue >= 50)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.Rescue50Hostages, 1);
            }

            otherTransform.GetComponent<mePlayer>().PauseStealthMode();

            StartCoroutine("GiveParachuteAndDeactivateRightSideWall");
        }

    }

    void HostageTiedAnim()
    {
        // The building number is one-based: a track count of 2 gives building 3, which shows Priya
        // unless priyaRescued is set.
        int _buildingNum = meObjectsPoolingManager.instance.pcgChunkController.BuildingNoCountTrack + 1;

        if (_buildingNum == 3 && !priyaRescued)
        {
            hostageAnimController.PriyaTiedAnim();

        }
        else if (_buildingNum == 5 && !chintamaniRescued)
        {
            hostageAnimController.ChintamaniTiedAnim();
        }
        else
        {
            // The integer overload excludes the upper bound, so values are 0 to 3 and the default
            // case is not reached.
            randomHostage = Random.Range(0, 4);

            switch (randomHostage)
            {
                case 0:
                    hostageAnimController.GH_Male_A_TiedAnim();
                    break;

                case 1:
                    hostageAnimController.GH_Male_B_TiedAnim();
                    break;

                case 2:
                    hostageAnimController.GH_Female_A_TiedAnim();
                    break;

                case 3:
                    hostageAnimController.GH_Female_B_TiedAnim();
                    break;

                default:
                    break;
            }
        }





    }

    void HostageFreeAnim()    //"GH_Male_A Free", "GH_Male_B Free", "GH_Female_A Free", "GH_Female_B Free"
    {
        // Recomputed as in HostageTiedAnim, so the free animation matches the tied one only if the
        // building count has not changed since arming.
        int _buildingNum = meObjectsPoolingManager.instance.pcgChunkController.BuildingNoCountTrack + 1;

        if (_buildingNum == 3 && !priyaRescued)
        {
            hostageAnimController.PriyaFreeAnim();

        }
        else if (_buildingNum == 5 && !chintamaniRescued)
        {
            hostageAnimController.ChintaManiFreeAnim();
        }
        else
        {
            switch (randomHostage)
            {
                case 0:
                    hostageAnimController.GH_Male_A_FreeAnim();
                    break;

                case 1:
                    hostageAnimController.GH_Male_B_FreeAnim();
                    break;

                case 2:
                    hostageAnimController.GH_Female_A_FreeAnim();
                    break;

                case 3:
                    hostageAnimController.GH_Female_B_FreeAnim();
                    break;

                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Counts only while a session is running; from the second rescue on, every further rescue
    /// reports the task again with value 2.
    /// </summary>
    public void CheckForSave2HostageInOneSession()
    {
        if (meGameManager.instance.missionController.misssion[5].isMissionChange == false)
        {

            if (meGameManager.instance.currentSessionGoingOn == true)
            {

                meGameManager.instance.hostageRescuedCountInOneSession++;

                if (meGameManager.instance.hostageRescuedCountInOneSession >= 2)
                {
                    meGameManager.instance.missionHandler.checkMissionTask(missionType.Save2HostagesInASingleRun, 2);
                }

            }

        }
    }

    IEnumerator GiveParachuteAndDeactivateRightSideWall()
    {
        // Delays the parachute bag by 0.1 seconds after the rescue.
        yield return new WaitForSeconds(.1f);
        parachuteBag.SetActive(true);

        if (meGameManager.instance.missionController.misssion[4].isMissionChange == false)
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.DoAParachuteJump, 1);
        }

        if (meGameManager.instance.missionController.misssion[51].isMissionChange == false)
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.DoTotalOf20ParachuteJumps, 1);
        }

        if (meObjectsPoolingManager.instance.pcgChunkController.buildingNumForEnteringTimeText == 5 && meGameManager.instance.missionController.misssion[17].isMissionChange == false)
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.Rescue2EVLARACitizens, 1);
        }

        CheckForSave2HostageInOneSession();

        StopCoroutine("GiveParachuteAndDeactivateRightSideWall");
    }
}
