/*
 * On each enable, sets duration from the coin magnet power-up's upgrade table, parsed as float;
 * level 1 reads index 0.
 */
using UnityEngine;

public class meCoinMagnet : MonoBehaviour
{
    public float duration = 5f;

    private void OnEnable()
    {
        duration = float.Parse(meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.COINMAGNET].upgradeValue[meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.COINMAGNET].levelOfUpgrade - 1]);
    }
}
