/*
 * On each enable, sets duration from the coin doubler power-up's upgrade table, parsed as float;
 * level 1 reads index 0.
 */
using UnityEngine;

public class meCoinDoubler : MonoBehaviour
{
    public float duration ;

    private void OnEnable()
    {
        duration = float.Parse( meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.COINDOUBLER].upgradeValue[meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.COINDOUBLER].levelOfUpgrade - 1]);
        
    }
}
