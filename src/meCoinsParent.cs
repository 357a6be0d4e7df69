using UnityEngine;

public class meCoinsParent : MonoBehaviour
{
    [SerializeField]
    private meCoin[] coins;

    public int noOfCoinsToActivate;

    /// <summary>
    /// Colliders are switched off before coins are shown and on again after 0.5 s, so an enable
    /// under the player does not collect them at once.
    /// </summary>
    private void OnEnable()
    {
        ToggleBoxColliderOfCoins(false);
        ActivateCoins(noOfCoinsToActivate);
        Invoke("ActivateBoxCollidersOfCoins", 0.5f);
    }

    /// <summary>
    /// A count larger than the coin array changes nothing, leaving the previous coins shown.
    /// </summary>
    private void ActivateCoins(int _noOfCoinsToActivate)
    {
        if (_noOfCoinsToActivate <= coins.Length)
        {
            for (int i = 0; i < _noOfCoinsToActivate; i++)
            {
                coins[i].gameObject.SetActive(true);
            }

            for (int i = _noOfCoinsToActivate; i < coins.Length; i++)
            {
                coins[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// I activate the box collider of the coin after 0.5 sec of activation time
    /// so that player doesnt collide when the pool has been activated.
    /// </summary>
    private void ActivateBoxCollidersOfCoins()
    {
        ToggleBoxColliderOfCoins(true);
    }

    private void ToggleBoxColliderOfCoins(bool _trueEnabledFalseDisabled)
    {
        for (int i = 0; i < coins.Length; i++)
        {
            BoxCollider2D boxCollider = coins[i].GetComponent<BoxCollider2D>();
            boxCollider.enabled = _trueEnabledFalseDisabled;
        }
    }
}
