/*
 * When a player falling with a parachute enters, plays the parachute-open animation through the
 * pooling manager's animator controller and switches the player into the parachute fall.
 */
using UnityEngine;


public class meParachuteOpenTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        var l_other = other.GetComponent<Transform>();
        if (l_other.GetComponent<mePlayer>() != null && l_other.GetComponent<mePlayer>().playerState == mePlayer.PlayerState.fallingFromBuildingWithParachute)
        {
            meObjectsPoolingManager.instance.playerAnimatorController.ParachuteOpenAnimation();
            l_other.GetComponent<mePlayer>().FallingFromBuildingForParachute();
        }
    }
}
