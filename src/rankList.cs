/*
 * Serializable record of one rank's star requirements and reward, editable as list entries in the
 * Unity Inspector.
 */
using UnityEngine;

[System.Serializable]
public class rankList
{
    public int id;
    public string rankName;
    public string rankDescription;
    public int starRequire;
    public int starIndex;
    public int totalStarRequire;
    public int rewardValue;
    public int currentStarCount;
    public bool isRankUp;
}
