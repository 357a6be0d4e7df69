/*
 * The upgrade screen for power-ups, subclassed per power-up. UpdatePowerUp charges the price for a
 * power-up's current level, raises levelOfUpgrade, lights the next loading-bar segment and updates
 * the description and price text. Above level 4 it switches that power-up to its fully upgraded
 * panel. UpdatePowerUpUI redraws every power-up from the controller's state, and each upgrade
 * attempt rechecks the max-level missions. The controller's powerUp list is indexed both by
 * position and by casting PowerUpType, and powerUpDescription and coinText use the same positions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerUp : MonoBehaviour
{
  public string[] powerUpName;
  /// <summary>
  /// Assigned in Awake, so it refers to the most recent component whose Awake ran.
  /// </summary>
  public static UIPowerUp instance;
  public enum PowerUpType { COINDOUBLER, EXTRALIVES, COINMAGNET, ROCKETBOOST, SHIELD };

  public PowerUpType powerUpType;

  public List<Text> powerUpDescription = new List<Text>();
  public List<Text> coinText = new List<Text>();

  void Awake()
  {
    instance = this;
  }
  /// <summary>
  /// Virtual so subclasses can call base.Start first and then read their saved level.
  /// </summary>
  public virtual void Start()
  {
    UpdatePowerUpUI();
  }

  //init setup
  public virtual void InitSetup(int level_) { }

  public void UpdatePowerUp(int powerUpIndex)
  {
    // Prices are stored as strings, one per level, and levelOfUpgrade is read as 1-based: at level
    // 2 the price is coinValue[1].
    int coinValue = int.Parse(meGameManager.instance.powerUpController.powerUp[powerUpIndex].coinValue[meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade - 1]);

    // Levels 1 to 4 can still be bought; above 4 only the full-upgrade display is refreshed.
    if (meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade <= 4)
    {
      if (coinValue > meGameManager.instance._totalCoins)
      {
        // The popup appears 0.2 seconds later, while the back panel turns on at once.
        Invoke("showNotEnoughCoin", 0.2f);
        UIPopups.root.backPanel.SetActive(true);
      }
      else
      {
        // Called before the level rises, so it sees the old level. At level 2 it shows
        // upgradeDescription[2] and coinValue[2], which are the entries for the next purchase.
        checkForFullUpgrade(powerUpIndex, meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade);
        meGameManager.instance._totalCoins -= int.Parse(meGameManager.instance.powerUpController.powerUp[powerUpIndex].coinValue[meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade - 1]);
        meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade++;
        //level of powerup
        meGameManager.instance.powerUpController.powerUp[powerUpIndex].loadingBar[meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade - 1].SetActive(true);
        meGameManager.instance.updateHUDCoin();
        // coinValue is the price parsed before the deduction.
        meGameManager.instance.checkSpendCoinMission(coinValue);
        meAnalyticsManager.instance.SetPowerup_UpgradeEvent(meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade + " " + meGameManager.instance.powerUpController.powerUp[powerUpIndex].powerUpName, meGameManager.instance.powerUpController.powerUp[powerUpIndex].coinValue[meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade - 1].ToString());
      }
    }
    else
    {
      checkForFullUpgrade(powerUpIndex, meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade);
    }
    meGameManager.instance.UpdateUI();
    checkForPowerUpMission();
  }
  /// <summary>
  /// Each of the five max-level mission checks runs only while mission entry 7 has isMissionChange
  /// false. Each check passes the current level of its power-up, found by casting PowerUpType to a
  /// list index.
  /// </summary>
  void checkForPowerUpMission()
  {
    if (meGameManager.instance.missionController.misssion[7].isMissionChange == false)
    {
      meGameManager.instance.missionHandler.checkMissionTask(missionType.ReachTheMaxLevelOfCoinMagnet, meGameManager.instance.powerUpController.powerUp[(int)PowerUpType.COINMAGNET].levelOfUpgrade);
    }
    if (meGameManager.instance.missionController.misssion[7].isMissionChange == false)
    {
      meGameManager.instance.missionHandler.checkMissionTask(missionType.ReachTheMaxLevelOfShield, meGameManager.instance.powerUpController.powerUp[(int)PowerUpType.SHIELD].levelOfUpgrade);
    }
    if (meGameManager.instance.missionController.misssion[7].isMissionChange == false)
    {
      meGameManager.instance.missionHandler.checkMissionTask(missionType.ReachTheMaxLevelOfJetpack, meGameManager.instance.powerUpController.powerUp[(int)PowerUpType.ROCKETBOOST].levelOfUpgrade);
    }
    if (meGameManager.instance.missionController.misssion[7].isMissionChange == false)
    {
      meGameManager.instance.missionHandler.checkMissionTask(missionType.ReachTheMaxLevelOfExtraLives, meGameManager.instance.powerUpController.powerUp[(int)PowerUpType.EXTRALIVES].levelOfUpgrade);
    }
    if (meGameManager.instance.missionController.misssion[7].isMissionChange == false)
    {
      meGameManager.instance.missionHandler.checkMissionTask(missionType.ReachTheMaxLevelOfCoinDoubler, meGameManager.instance.powerUpController.powerUp[(int)PowerUpType.COINDOUBLER].levelOfUpgrade);
    }
  }

  void showNotEnoughCoin()
  {
    UIPopups.root.notEnoughCoinManager.Show();
  }
  /// <summary>
  /// At a stored level of 4 or below, shows the description and price for the next purchase. Above
  /// 4, it marks the power-up fully upgraded, swaps its panels and redraws every power-up.
  /// </summary>
  void checkForFullUpgrade(int powerUpIndex, int levelOfUpgrade)
  {
    if (meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade <= 4)
    {
      powerUpDescription[powerUpIndex].text = meGameManager.instance.powerUpController.powerUp[powerUpIndex].upgradeDescription[levelOfUpgrade];
      coinText[powerUpIndex].text = meGameManager.instance.powerUpController.powerUp[powerUpIndex].coinValue[meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade];
    }
    else
    {
      Debug.Log("Inside check for full upgrade: " + meGameManager.instance.powerUpController.powerUp[powerUpIndex].levelOfUpgrade + meGameManager.instance.powerUpController.powerUp[powerUpIndex].upgradeDescription[4]);
      powerUpDescription[powerUpIndex].text = meGameManager.instance.powerUpController.powerUp[powerUpIndex].upgradeDescription[4];
      meGameManager.instance.powerUpController.powerUp[powerUpIndex].isFullyUpgrade = true;
      meGameManager.instance.powerUpController.powerUp[powerUpIndex].notUpgradePanel.SetActive(false);
      meGameManager.instance.powerUpController.powerUp[powerUpIndex].fullUpgradePanel.SetActive(true);
      UpdatePowerUpUI();

    }
  }

  /// <summary>
  /// For levels 1 to 4, lights loading-bar segments 0 through level-1 and shows the description and
  /// price at index level-1. Example: level 3 lights segments 0, 1 and 2. Above level 4, it shows
  /// the full-upgrade panel and upgradeDescription[4]. This method never turns segments off.
  /// </summary>
  public void UpdatePowerUpUI()
  {
    for (int i = 0; i < meGameManager.instance.powerUpController.powerUp.Count; i++)
    {
      if (meGameManager.instance.powerUpController.powerUp[i].levelOfUpgrade > 4)
      {
        meGameManager.instance.powerUpController.powerUp[i].notUpgradePanel.SetActive(false);
        meGameManager.instance.powerUpController.powerUp[i].fullUpgradePanel.SetActive(true);
        powerUpDescription[i].text = meGameManager.instance.powerUpController.powerUp[i].upgradeDescription[4];

      }
      else
      {
        for (int j = 0; j < meGameManager.instance.powerUpController.powerUp[i].levelOfUpgrade; j++)
        {
          meGameManager.instance.powerUpController.powerUp[i].loadingBar[j].SetActive(true);
        }
        powerUpDescription[i].text = meGameManager.instance.powerUpController.powerUp[i].upgradeDescription[meGameManager.instance.powerUpController.powerUp[i].levelOfUpgrade - 1];
        int coinValue = int.Parse(meGameManager.instance.powerUpController.powerUp[i].coinValue[meGameManager.instance.powerUpController.powerUp[i].levelOfUpgrade - 1]);
        coinText[i].text = meGameManager.instance.powerUpController.powerUp[i].coinValue[meGameManager.instance.powerUpController.powerUp[i].levelOfUpgrade - 1];
      }
    }
  }
}
