/*
 * On each enable, sets noOfExtraLife from the extra-lives power-up's upgrade table, parsed as int;
 * level 1 reads index 0.
 */
using UnityEngine;

public class meExtraLifePack : MonoBehaviour
{
    public int noOfExtraLife =3;

    private void OnEnable()
    {
        noOfExtraLife =  int.Parse(meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.EXTRALIVES].upgradeValue[meGameManager.instance.powerUpController.powerUp[(int)UIPowerUp.PowerUpType.EXTRALIVES].levelOfUpgrade - 1]);
    }
}
