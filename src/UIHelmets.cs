/*
 * Runs the helmet store carousel. index picks one entry of the helmet controller's _helmets list,
 * and the arrow buttons step it, then recheck its lock state and redraw the title, price and
 * buttons. A helmet moves from Locked to Buy once the mission rank reaches its rankValue, from Buy
 * to Purchased when coins are spent, and from Purchased to Equipped when selected. Equipping
 * demotes every other Equipped helmet to Purchased. checkActiveButton does the redraw on every
 * path and records an equipped helmet's type as currentHelmet.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class UIHelmets : MonoBehaviour
{
  public SkeletonGraphic player;
  public Color playerLockColor;
  public int[] trackleID;
  /// <summary>
  /// The position in _helmets that is shown on screen; it is reset to 0 each time the panel is
  /// enabled.
  /// </summary>
  int index = 0;
  public GameObject rightButton;
  public GameObject leftButton;
  public GameObject buyButton;
  public GameObject equipedButton;
  public GameObject selectButton;
  public GameObject playerInfoPanel;
  public GameObject buyPanel;
  public GameObject unlockPanel;
  public Text playerTitle;
  public Text playerName;
  public Text playerDescription;
  public Text buyCoinValue;
  public Text lockedInfo;
  public Text lockInfoDescription;

  void Start()
  {

  }
  void OnEnable()
  {
    // The carousel reopens on the first helmet, so only the right arrow is shown.
    index = 0;
    rightButton.SetActive(true);
    leftButton.SetActive(false);
    player.AnimationState.SetAnimation(0, meGameManager.instance.helmetController._helmets[0].playerAnimationStateName, true);
    updateUI();
    meGameManager.instance.UpdateUI();
  }
  public void OnSelectButtonCLick()
  {
    // Only a Purchased helmet can be selected; for a helmet in Buy, Locked or Equipped the click
    // has no effect.
    if (meGameManager.instance.helmetController._helmets[index].state == cs_StoreHelmetController.Helmet.State.Purchased)
    {
      meGameManager.instance.helmetController._helmets[index].state = cs_StoreHelmetController.Helmet.State.Equipped;
      // After this call the selected helmet is the only one left Equipped.
      updateButton(index);
    }
  }
  public void OnBuyButtonClick()
  {
    // Example: with 500 coins, a 300-coin helmet leaves 200 coins and becomes Purchased. With 200
    // coins, the not-enough-coins popup and back panel open instead.
    if (meGameManager.instance._totalCoins >= meGameManager.instance.helmetController._helmets[index].coins)
    {
      meGameManager.instance._totalCoins -= meGameManager.instance.helmetController._helmets[index].coins;
      meGameManager.instance.checkSpendCoinMission(meGameManager.instance.helmetController._helmets[index].coins);
      meGameManager.instance.UpdateUI();
      meGameManager.instance.updateHUDCoin();
      meGameManager.instance.helmetController._helmets[index].state = cs_StoreHelmetController.Helmet.State.Purchased;

      // Days elapsed since currentDate, a fractional number turned into text, is sent with the
      // purchase analytics event.
      string days = (DateTime.Now - meGameManager.instance.currentDate).TotalDays.ToString();
      meAnalyticsManager.instance.SetHelmet_PurchasedEvent(meGameManager.instance.helmetController._helmets[index].name.ToString(), days);
      Invoke("buyAnim", 0.3f);
    }
    else
    {
      UIPopups.root.notEnoughCoinManager.Show();
      UIPopups.root.backPanel.SetActive(true);
    }
    meGameManager.instance.UpdateUI();
  }

  void buyAnim()
  {
    checkActiveButton(index);
  }

  public void OnEquipedButtonClicked()
  {

  }
  public void OnInfoButtonClicked()
  {
    // Swaps the buy panel for the info panel, which shows the current helmet's name and info text.
    UIRoot.root.uiHelmet.GetComponent<Animator>().SetTrigger("infoIn");
    buyPanel.gameObject.SetActive(false);
    playerInfoPanel.gameObject.SetActive(true);
    playerName.text = meGameManager.instance.helmetController._helmets[index].name;
    playerDescription.text = meGameManager.instance.helmetController._helmets[index].info;
  }
  public void OnInfoCancelClicked()
  {
    UIRoot.root.uiHelmet.GetComponent<Animator>().SetTrigger("infoOut");
    // The 0.3-second delay lets the infoOut trigger run before hideInfoPanel swaps the panels
    // back.
    Invoke("hideInfoPanel", 0.3f);
  }
  public void hideInfoPanel()
  {
    playerInfoPanel.gameObject.SetActive(false);
    // The lock text is rebuilt by the same test as checkPlayerUnlock: a helmet counts as unlocked
    // when lastRankIndex is at least its rankValue.
    if (meGameManager.instance.missionController.lastRankIndex >= meGameManager.instance.helmetController._helmets[index].rankValue)
    {
      lockedInfo.text = string.Empty;
    }
    else
    {
      lockedInfo.text = "LOCKED";
      lockInfoDescription.text = meGameManager.instance.helmetController._helmets[index].lockedInfo;
    }
    buyPanel.gameObject.SetActive(true);
  }

  public void OnLeftButtonClicked()
  {
    if (index >= 0 && index <= meGameManager.instance.helmetController._helmets.Count - 1)
    {
      meGameManager.instance.UpdateUIForStoreValue();
      // Each step reruns the unlock check for the new helmet, closes the info panel if it is open,
      // then redraws the buttons and the arrows.
      index--;
      checkPlayerUnlock(index);
      if (playerInfoPanel.activeSelf)
      {
        UIRoot.root.uiHelmet.GetComponent<Animator>().SetTrigger("infoOut");
        playerInfoPanel.SetActive(false);
        buyPanel.gameObject.SetActive(true);
      }
      checkActiveButton(index);
      checkButtonState();
      if (index < 0)
      {
        index = 0;
      }
    }
  }
  public void OnRightButtonClicked()
  {
    if (index >= 0 && index <= meGameManager.instance.helmetController._helmets.Count - 1)
    {
      meGameManager.instance.UpdateUIForStoreValue();
      index++;
      checkPlayerUnlock(index);
      if (playerInfoPanel.activeSelf)
      {
        UIRoot.root.uiHelmet.GetComponent<Animator>().SetTrigger("infoOut");
        playerInfoPanel.SetActive(false);
        buyPanel.gameObject.SetActive(true);
      }
      checkActiveButton(index);
      checkButtonState();
      if (index > meGameManager.instance.helmetController._helmets.Count)
      {
        index = 5;
      }
    }
  }

  /// <summary>
  /// An unlocked helmet goes through unlockPlayerUI. Otherwise the helmet is forced to Locked, the
  /// unlock panel is hidden and the lock text is shown. Example: lastRankIndex 3 unlocks every
  /// helmet whose rankValue is 3 or lower. Both paths play the helmet's Spine animation on track 0,
  /// looping.
  /// </summary>
  public void checkPlayerUnlock(int playerIndex)
  {
    if (meGameManager.instance.missionController.lastRankIndex >= meGameManager.instance.helmetController._helmets[playerIndex].rankValue)
    {
      unlockPlayerUI(playerIndex);
    }
    else
    {
      lockedInfo.text = "LOCKED";
      lockInfoDescription.text = meGameManager.instance.helmetController._helmets[playerIndex].lockedInfo;
      unlockPanel.SetActive(false);
      meGameManager.instance.helmetController._helmets[playerIndex].state = cs_StoreHelmetController.Helmet.State.Locked;
      player.AnimationState.SetAnimation(0, meGameManager.instance.helmetController._helmets[playerIndex].playerAnimationStateName, true);
    }
  }
  void unlockPlayerUI(int helmetIndex)
  {
    // Only a Locked helmet moves to Buy, so a Purchased or Equipped state survives this check.
    if (meGameManager.instance.helmetController._helmets[helmetIndex].state == cs_StoreHelmetController.Helmet.State.Locked)
    {
      meGameManager.instance.helmetController._helmets[helmetIndex].state = cs_StoreHelmetController.Helmet.State.Buy;
    }
    lockedInfo.text = string.Empty;
    lockInfoDescription.text = string.Empty;
    unlockPanel.SetActive(true);
    checkActiveButton(helmetIndex);
    player.AnimationState.SetAnimation(0, meGameManager.instance.helmetController._helmets[helmetIndex].playerAnimationStateName, true);
  }
  /// <summary>
  /// The parameter hides the index field. Each pass demotes any Equipped helmet other than that
  /// index to Purchased and redraws the buttons for that index.
  /// </summary>
  void updateButton(int index)
  {
    for (int i = 0; i < meGameManager.instance.helmetController._helmets.Count; i++)
    {
      if (meGameManager.instance.helmetController._helmets[i].state == cs_StoreHelmetController.Helmet.State.Equipped)
      {
        if (i == index)
          continue;
        meGameManager.instance.helmetController._helmets[i].state = cs_StoreHelmetController.Helmet.State.Purchased;
      }
      checkActiveButton(index);
    }
  }
  void checkButtonState()
  {
    // Arrow visibility assumes positions 0 to 5. The left arrow hides at 0, the right arrow hides
    // at 5 or more, and both show in between.
    if (index <= 0)
    {
      leftButton.SetActive(false);
    }
    else if (index > 0 && index < 5)
    {
      leftButton.SetActive(true);
      rightButton.SetActive(true);
    }
    else if (index >= 5)
    {
      rightButton.SetActive(false);
      leftButton.SetActive(true);
    }
  }

  #region HELPER FUNCTIONS
  public void updateUI()
  {
    // Sets currentHelmet from whichever helmet is marked Equipped; if more than one is, the last
    // one wins. The title, price and buttons show the helmet on screen.
    for (int i = 0; i < meGameManager.instance.helmetController._helmets.Count; i++)
    {
      if (meGameManager.instance.helmetController._helmets[i].state == cs_StoreHelmetController.Helmet.State.Equipped)
      {
        meGameManager.instance.helmetController.currentHelmet = meGameManager.instance.helmetController._helmets[i].type;
      }
      updateCharacterCoinValue();
    }
    checkActiveButton(index);
  }
  /// <summary>
  /// Sets the title and price for the helmet at indexValue, then shows the select button for
  /// Purchased, the equipped button for Equipped, or the buy button for Buy. A Locked helmet
  /// matches no branch and leaves the buttons as they were.
  /// </summary>
  public void checkActiveButton(int indexValue)
  {

    playerTitle.text = meGameManager.instance.helmetController._helmets[indexValue].name;
    updateCharacterCoinValue();
    buyCoinValue.text = meGameManager.instance.helmetController._helmets[indexValue].coins.ToString();
    if (meGameManager.instance.helmetController._helmets[indexValue].state == cs_StoreHelmetController.Helmet.State.Purchased)
    {
      unlockPanel.SetActive(true);
      selectButton.SetActive(true);
      buyButton.SetActive(false);
      equipedButton.SetActive(false);
    }
    else if (meGameManager.instance.helmetController._helmets[indexValue].state == cs_StoreHelmetController.Helmet.State.Equipped)
    {
      unlockPanel.SetActive(true);
      equipedButton.SetActive(true);
      selectButton.SetActive(false);
      buyButton.SetActive(false);
      meGameManager.instance.helmetController.currentHelmet = meGameManager.instance.helmetController._helmets[indexValue].type;
    }

    else if (meGameManager.instance.helmetController._helmets[indexValue].state == cs_StoreHelmetController.Helmet.State.Buy)
    {
      unlockPanel.SetActive(true);
      buyButton.SetActive(true);
      equipedButton.SetActive(false);
      selectButton.SetActive(false);
    }
  }
  public void updateCharacterCoinValue()
  {
  }
  #endregion
}
