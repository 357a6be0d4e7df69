/*
 * Base class for popup and screen controllers. Show activates root and registers this object in
 * UIRoot's navigation list; in some game states it also resets the player's life and marks coin
 * collection as InUI. Hide deactivates root and tells the navigation list to remove this entry and
 * reopen the previous popup. ShowRoot and HideRoot only toggle root.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBaseProperty : MonoBehaviour
{
    public GameObject root;

    public GameObject animatorRoot;

    public virtual void Show()
    {
        root.SetActive(true);
        UIRoot.root.AddNavigations(this.gameObject);

        if (meGameManager.instance.gameState == meGameManager.GameState.Dead
        || meGameManager.instance.gameState == meGameManager.GameState.Setting
         || meGameManager.instance.gameState == meGameManager.GameState.Store
          || meGameManager.instance.gameState == meGameManager.GameState.Setting
         || meGameManager.instance.gameState == meGameManager.GameState.GameClose
          || meGameManager.instance.gameState == meGameManager.GameState.ResultScreen
          && meGameManager.instance.gameState == meGameManager.GameState.Pause)
        {
            meGameManager.instance.ResetPlayerLifeOnSessionEnd();
            meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InUI;
        }
    }

    public virtual void Hide()
    {
        root.SetActive(false);
        UIRoot.root.navigations.RemoveThisAndOpenLastPopUp();
    }
    public virtual void HideRoot()
    {
        root.SetActive(false);
    }
    public virtual void ShowRoot()
    {
        root.SetActive(true);
    }
}
