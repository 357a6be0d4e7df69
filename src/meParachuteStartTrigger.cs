/*
 * When a player that carries a parachute bag enters, this trigger starts the player's fall from
 * the building and sets the parachute-falling state. It also makes the player's capsule collider a
 * trigger so the player passes through geometry, and meGameplayTrigger3 later makes it solid
 * again.
 */
using UnityEngine;

public class meParachuteStartTrigger : MonoBehaviour {

private mePowerUpManager powerUpManager;
private meCameraController _cameraController;


void Start () {
    powerUpManager = mePowerUpManager.Instance;
	_cameraController = meCameraController.Instance;
}

// Update is called once per frame
void Update () {

}

private void OnTriggerEnter2D (Collider2D collider2D)
{
    mePlayer player = collider2D.gameObject.GetComponent<mePlayer>();

    if (player != null && player.meParachuteBag != null)
    {
        player.FallingFromBuildingForParachute();
        player.playerState = mePlayer.PlayerState.fallingFromBuildingWithParachute;
        CapsuleCollider2D playerCollider = player.gameObject.GetComponent<CapsuleCollider2D>();
        playerCollider.isTrigger = true;
    }
}

}
