/*
 * Serializable record of one mission's settings and progress, so mission lists can be edited in
 * the Unity Inspector.
 */
using UnityEngine;

[System.Serializable]
public class misssonList
{
    public missionType typeOfMission;
    public int id;
    public string missionName;
    public string missionDescription;
    public int taskQuantity;
    public int currentCompleteTask;
    public int starValue;
    public int skipCoinValue;
    public bool isMissionChange;
}
