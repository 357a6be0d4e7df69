/*
 * Relays mission progress to listeners. Game code reports a mission type and an amount, and each
 * matching active card is passed on through a static event, which cs_MissionController handles.
 */
using UnityEngine;

public class cs_MissionEventHandler : MonoBehaviour
{
    public delegate void OnMissionComplete(misssonList missionName, int indexValue, int taskQuantity);

    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one reachable here.
    /// </summary>
    public static cs_MissionEventHandler instance;

    public static event cs_MissionEventHandler.OnMissionComplete OnMissionCompleteCheck;

    private void Awake()
    {
        cs_MissionEventHandler.instance = this;
    }

    /// <summary>
    /// Every current card of the given type that is not yet flagged isMissionChange receives the
    /// full taskCount, so two matching cards both advance. The event is invoked directly and needs
    /// a listener attached.
    /// </summary>
    public void checkMissionTask(missionType missionName, int taskCount)
    {
        for (int i = 0; i < meGameManager.instance.missionController.currentMission.Count; i++)
        {
            if (missionName == meGameManager.instance.missionController.currentMission[i].typeOfMission && !meGameManager.instance.missionController.currentMission[i].isMissionChange)
            {
                UnityEngine.Debug.Log(string.Concat(new object[]
                {
                    "Mission task quantity :",
                    taskCount,
                    "Quantity :",
                    meGameManager.instance.missionController.currentMission[i].taskQuantity
                }));
                cs_MissionEventHandler.OnMissionCompleteCheck(meGameManager.instance.missionController.currentMission[i], i, taskCount);
            }
        }
    }
}
