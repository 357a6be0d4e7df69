/*
 * On each enable, sets noOfFloorToTravel from the rocket boost power-up's upgrade table, parsed as
 * int; level 1 reads index 0.
 */
using UnityEngine;

public class meJetPack : MonoBehaviour
{
    public int noOfFloorToTravel  = 7;

    private void OnEnable()
    {
        noOfFloorToTravel = int.Parse( meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.ROCKETBOOST].upgradeValue[meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.ROCKETBOOST].levelOfUpgrade - 1]);
    }
}
