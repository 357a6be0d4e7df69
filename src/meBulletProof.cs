/*
 * On each enable, sets duration from the shield power-up's upgrade table, parsed as float; level 1
 * reads index 0.
 */
using UnityEngine;

public class meBulletProof : MonoBehaviour
{
    public float duration = 5f;

    private void OnEnable()
    {
        duration = float.Parse(meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.SHIELD].upgradeValue[meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.SHIELD].levelOfUpgrade - 1]);
    }
}
