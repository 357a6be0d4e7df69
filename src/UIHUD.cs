/*
 * Switches the shared HUD between in-game, menu, menu-with-store, revive and pause layouts by
 * toggling the same panels and texts. Each frame it also drains the radial fill of any power-up
 * the player controller reports as active. The pause button waits 0.7 unscaled seconds before
 * opening the pause menu, unless the revive panel is up. navigatePowerUp holds an ordered list of
 * root objects that AddInList and RemoveFromList maintain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class navigatePowerUp
{
    public List<GameObject> rootObjs;

    string lastObjectRemoved = string.Empty;
    public void Add(GameObject obj)
    {
        rootObjs.Add(obj);
    }

    /// <summary>
    /// Returns null for an empty list.
    /// </summary>
    public GameObject LastRoot
    {
        get
        {
            if (rootObjs.Count > 0)
            {
                return rootObjs[rootObjs.Count - 1];
            }
            return null;
        }
    }

    /// <summary>
    /// Scans from the oldest entry and returns the first one whose own active flag is set, or null
    /// when none is.
    /// </summary>
    public GameObject getActiveRoots()
    {
        for (int i = 0; i < rootObjs.Count; i++)
        {
            if (rootObjs[i].activeSelf)
            {
                return rootObjs[i];
            }
        }
        return null;
    }
}

public class UIHUD : MonoBehaviour
{
    [Header("------------Button Animation-----------")]
    public Animator pauseButtonAnim;
    public Animator hudCoinIconAnim;
    public Animator hudTop;
    public Animator hudCoin;
    public Animator powerUpMenu;
    
    [Header("---------------------------------------")]
    public GameObject storePlus;
    public GameObject coinPanelHUD;
    public GameObject otherPanelHUD;
    public GameObject topPanelHUD;
    public GameObject reviveCoin;
    public GameObject coinIcon;
    public GameObject playerStatHUD;
    public Text coinText;
    public Text coinTextSession;
    public Text playerStatBestFloor;
    float percentage, timer;
    /// <summary>
    /// Drain rate multiplier: a fill empties in duration / speed seconds, for example 10 seconds
    /// with speed 1 and a 10-second power-up.
    /// </summary>
    public float speed;
    public Image shildLoading;
    public Image magnetLoading;
    public Image powerXLoading;
    public Image technoLoading;

    public GameObject shieldPower;
    public GameObject magnetPower;
    public GameObject powerXPower;
    public GameObject technoPower;

    public navigatePowerUp navigate;

    /// <summary>
    /// Radial fill fractions starting at 1; this class only ever lowers them.
    /// </summary>
    public float shildPowerAmount = 1;
    public float magnetPowerAmount = 1;
    public float powerXAmount = 1;

    /// <summary>
    /// In-game layout: the session coin count, revive coin and top bar are shown, while the
    /// total-coin text and store button are hidden.
    /// </summary>
    public void showInGameHUD()
    {
        coinText.enabled = false;
        coinPanelHUD.SetActive(true);
        topPanelHUD.SetActive(true);
        storePlus.SetActive(false);
        coinIcon.SetActive(false);
        reviveCoin.SetActive(true);
        coinTextSession.enabled = true;
        coinTextSession.text = meGameManager.instance.sessionCoinValue.ToString();
        playerStatHUD.SetActive(true);
        hudTop.SetTrigger("In");
        hudCoin.SetTrigger("In");
        otherPanelHUD.SetActive(true);
        
    }

    /// <summary>
    /// Menu layout: total coins with the icon, and the top bar animated out. It is identical to
    /// ShowInUIHUDWithStore except that the store button stays hidden.
    /// </summary>
    public void showInUIHUD()
    {
        coinText.enabled = true; 
        coinText.text = meGameManager.instance._totalCoins.ToString();
        coinPanelHUD.SetActive(true);
        topPanelHUD.SetActive(false);
        storePlus.SetActive(false);
        reviveCoin.SetActive(false);
        coinTextSession.enabled = false;
        coinIcon.SetActive(true);
        playerStatHUD.SetActive(false);
        hudCoin.SetTrigger("In");
        hudTop.SetTrigger("Out");
        otherPanelHUD.SetActive(false);
    }

    /// <summary>
    /// Revive layout: session coins with the revive coin; the other panels apart from the coin
    /// panel are hidden.
    /// </summary>
    public void showInReviveHUD()
    {
        coinText.enabled = false;
        coinPanelHUD.SetActive(true);
        topPanelHUD.SetActive(false);
        storePlus.SetActive(false);
        reviveCoin.SetActive(true);
        coinIcon.SetActive(false);
        coinTextSession.enabled = true;
        playerStatHUD.SetActive(false);
        coinTextSession.text = meGameManager.instance.sessionCoinValue.ToString();
        hudCoin.SetTrigger("In");
        hudTop.SetTrigger("Out");
        otherPanelHUD.SetActive(false);
    }

    public void ShowInUIHUDWithStore()
    {
        coinText.enabled = true;
        coinText.text = meGameManager.instance._totalCoins.ToString();
        coinPanelHUD.SetActive(true);
        topPanelHUD.SetActive(false);
        storePlus.SetActive(true);
        reviveCoin.SetActive(false);
        coinIcon.SetActive(true);
        coinTextSession.enabled = false;
        playerStatHUD.SetActive(false);
        hudCoin.SetTrigger("In");
        hudTop.SetTrigger("Out");
        otherPanelHUD.SetActive(false);
    }

    /// <summary>
    /// Sets the same states as showInUIHUD, only in a different call order.
    /// </summary>
    public void showInGamePauseHUD()
    {
        coinText.enabled = true;
        coinText.text = meGameManager.instance._totalCoins.ToString();
        coinTextSession.enabled = false;
        coinPanelHUD.SetActive(true);
        topPanelHUD.SetActive(false);
        storePlus.SetActive(false);
        reviveCoin.SetActive(false);
        coinIcon.SetActive(true);
        playerStatHUD.SetActive(false);
        otherPanelHUD.SetActive(false);
        hudCoin.SetTrigger("In");
        hudTop.SetTrigger("Out");
    }

    public void OnPauseButtonClicked()
    {
       // Acts only while no other button is being handled, and calls ButtonClicked right after the
       // coroutine starts.
       if(!meGameManager.instance.isAnyButtonClicked)
            {

                StartCoroutine("showPauseMenu");
                meGameManager.instance.ButtonClicked();
            }
    }

   

     IEnumerator showPauseMenu()
        {
            // This is a real-time wait, so it still elapses if Time.timeScale is already 0.
            yield return new WaitForSecondsRealtime(0.7f);
            if (UIRoot.root.revive.root.activeSelf)
            {
                Debug.Log("Player dead");
            }
            else
            {
                UIRoot.root.pause.Show();
                pauseButtonAnim.SetTrigger("In");
            }
        }
    

    public void OnQuitButtonClicked()
    {

    }

    /// <summary>
    /// Shows the shield icon to match the player's flag and returns that flag so Update can decide
    /// whether to drain the fill. The magnet and 2X variants below work the same way.
    /// </summary>
    public bool updateShildLoading()
    {
        bool shieldActive = meGameManager.instance.mePlayerController.bulletProofActive;
        shieldPower.SetActive(shieldActive);
        return shieldActive;
    }

    public bool updateMagnetLoading()
    {
        bool magnetActive = meGameManager.instance.mePlayerController.magnetActive;
        magnetPower.SetActive(magnetActive);
        return magnetActive;
    }

    public bool update2XLoading()
    {
        bool coinDoublerActive = meGameManager.instance.mePlayerController.coinDoublerActive;
        powerXPower.SetActive(coinDoublerActive);
        return coinDoublerActive;
    }

    void Update()
    {

        if (update2XLoading())
        {
            // Each frame lowers the fill by deltaTime × speed / duration. Image clamps fillAmount
            // to 0–1, but the field itself can keep dropping below 0.
            powerXAmount -= Time.deltaTime * speed / meGameManager.instance.mePlayerController.coinDoublerTimeDuration;
            powerXLoading.fillAmount = powerXAmount;
        }

        if (updateMagnetLoading())
        {
            magnetPowerAmount -= Time.deltaTime * speed / meGameManager.instance.mePlayerController.magnetEffectTimeDuration;
            magnetLoading.fillAmount = magnetPowerAmount;
        }

        if (updateShildLoading())
        {
            shildPowerAmount -= Time.deltaTime * speed / meGameManager.instance.mePlayerController.buletProofTimeDuration;
            shildLoading.fillAmount = shildPowerAmount;
        }
    }

    /// <summary>
    /// Appends obj unless it is already the last entry, so repeats are allowed but not back to
    /// back. For example, adding A to [A, B] gives [A, B, A], and adding A again leaves the list
    /// unchanged.
    /// </summary>
    public void AddInList(GameObject obj)
    {
        if(navigate.rootObjs.Contains(obj))
        {
            if(obj == navigate.LastRoot)
            {
                return;
            }
            else
            {
                navigate.rootObjs.Add(obj);
            }
        }
        else
        {
            navigate.rootObjs.Add(obj);
        }
    }

    public void RemoveFromList(GameObject obj)
    {
        // List.Remove drops only the first match: removing A from [A, B, A] leaves [B, A].
        navigate.rootObjs.Remove(obj);
    }
}
