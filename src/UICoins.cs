/*
 * Rewrites the coin label from the data manager's Coins each time the static OnCoinsUpdated event
 * fires while enabled. Nothing is written until the first event.
 */
using UnityEngine;
using UnityEngine.UI;


public class UICoins : MonoBehaviour
{
    [SerializeField]
    private Text _coinsText;

    private meGameDataManager gameDataManager;

    private void Start()
    {
        gameDataManager = meGameDataManager.Instance;
    }

    private void OnEnable()
    {
        gameDataManager = meGameDataManager.Instance;
        meGameDataManager.OnCoinsUpdated += CoinsUpdated;
    }

    private void OnDisable()
    {
        meGameDataManager.OnCoinsUpdated -= CoinsUpdated;
    }

    private void CoinsUpdated()
    {
        _coinsText.text = gameDataManager.Coins.ToString();
    }
}
