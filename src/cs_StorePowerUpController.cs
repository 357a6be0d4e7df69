/*
 * Data holder for the power-up store: one serializable entry per power-up, with its progress-bar
 * objects and per-level texts and costs, plus an int value for each power-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cs_StorePowerUpController : MonoBehaviour
{
    [Serializable]
    public class UIPowerUpProgressBar
    {
        public enum PowerUpInfo
        {
            COINDOUBLER,
            EXTRALIVES,
            COINMAGNET,
            ROCKETBOOST,
            SHIELD
        }

        public string powerUpName;

        public cs_StorePowerUpController.UIPowerUpProgressBar.PowerUpInfo powerUpInfo;

        public GameObject[] loadingBar;

        public string[] upgradeDescription;

        public string[] upgradeValue;

        public string[] coinValue;

        public GameObject notUpgradePanel;

        public GameObject fullUpgradePanel;

        public bool isFullyUpgrade;

        public int levelOfUpgrade;

        /// <summary>
        /// Static, so it is a single slot shared by all entries, not a reference held by each one.
        /// </summary>
        public static cs_StorePowerUpController.UIPowerUpProgressBar instance;
    }

    public List<cs_StorePowerUpController.UIPowerUpProgressBar> powerUp = new List<cs_StorePowerUpController.UIPowerUpProgressBar>();

    public int coinDoublerValue;

    public int magnetPowerValue;

    public int extraLivesValue;

    public int rocketboostValue;

    public int shildValue;
}
