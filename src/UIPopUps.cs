/*
 * Scene-wide holder of references to the popup screens, reached through the static root field that
 * Awake assigns. Other scripts read it as UIPopups.root, for example UIPausePopUp hiding
 * pausePopBG, so it can only be used after this object's Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopups : MonoBehaviour {

    #region COMPONENT REFERENCE

    #endregion

    #region INSPECTOR PARAMETER

    public GameObject backPanel;
   	public GameObject pausePopBG;
    public UIRateUs rateUs;
    public UIGameQuit gameQuit;
    public UIPausePopUp gamePause;
    public UIFbManager uifbManager;
    public cs_LogOut uiLogOutManager;
    public cs_NotEnoughCoin notEnoughCoinManager;
    public cs_InLevelShop inLevelShopManager;

    public UIMissionCompletePopUp missionCompletePop;
	public UIMissionReportPopUp missionReportPop;
    public UIAdsManager uiAdManager;
    public cs_purchaseSucess uiPurchaseSucessfull;
    #endregion

    #region EXTERNAL REFERENCE

    #endregion

    #region SINGLETON

	public static UIPopups root;

	public UIPopInfo infoPop;

	void Awake(){
		// A later-awakened instance would overwrite root, leaving only that one reachable.
		root = this;
	}

    #endregion

    #region INTERNAL CONSTANTS

    #endregion

    #region PRIVATE/INTERNAL FIELDS

    #endregion

    #region INNER AND ANONYMOUS CLASSES

    #endregion

}
