/*
 * Holds Inspector-assigned references for the mission, rank, player-stat, pause-menu and
 * mission-menu screens. It has no logic of its own. Other scripts read the fields through
 * UIRoot.root.missionUI; for example, cs_playerStat takes rank badges from it. The Header
 * attributes only group fields in the Inspector and do nothing at run time. Each list's length and
 * order must match how the calling code indexes it. An entry left unassigned shows up only when
 * that index is used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cs_MissionUIController : MonoBehaviour
{
    public Sprite missonComplete;
    public Sprite missionUncomplete;
    public Text rankName;
    public Text playerName;
    public Image lastRankBadge;
    public Image newRankBadge;
    public Image newRankBadgePop;
    public Text rewardValueText;
    public Text newRankName;
    public GameObject madelPosition;
    public GameObject medalTargetPosition;

    /// <summary>
    /// Fields below feed the player statistics screen.
    /// </summary>
    [Header("------------------------PlayerStat-----------------------------------")]
    public Text playerNamePlayerStat;
    public Text rankPlayerStat;
    public Text nextRankPlayerStat;
    public Text progressValuePlayerStat;
    public Image playerImgPlayerStat;
    public Image nextRankBadgePlayerStat;
    public Image currentRankBadegePlayerStat;
    public Image missionProgressPlayerStat;

    public List<Sprite> starImg = new List<Sprite>();
    public List<GameObject> starPattern = new List<GameObject>();
    /// <summary>
    /// cs_playerStat indexes this list with lastRankIndex and lastRankIndex-1, the same indices it
    /// uses for missionController.rank. The sprite order must therefore follow the rank order, and
    /// the list needs at least lastRankIndex+1 entries.
    /// </summary>
    public List<Sprite> rankBadge = new List<Sprite>();

    /// <summary>
    /// These lists back the pause menu's mission rows.
    /// </summary>
    [Header("--------------------- Pause Menu Component ----------------------")]
    public List<Image> starImagePause = new List<Image>();
    public List<Text> missionTextPause = new List<Text>();
    public List<Text> skipValuePause = new List<Text>();
    public List<Text> progressValuePause = new List<Text>();
    public List<Image> progressBarImgPause = new List<Image>();
    public List<Button> skipButton = new List<Button>();
    /// <summary>
    /// These lists back the mission menu screen's rows.
    /// </summary>
    [Header("--------------------- Mission Menu Component ----------------------")]
    public List<Image> starImageMission = new List<Image>();
    public List<Text> missionTextMission = new List<Text>();
    public List<Text> skipValueMission = new List<Text>();
    public List<Text> progressValueMission = new List<Text>();
    public List<Image> progressBarImgMission = new List<Image>();
    public List<Image> missionPanel = new List<Image>();
    public List<GameObject> missionComplete = new List<GameObject>();
    public List<GameObject> missionProgresstext = new List<GameObject>();
    public List<Text> missionText = new List<Text>();
    public List<GameObject> loadingbarFront = new List<GameObject>();
}
