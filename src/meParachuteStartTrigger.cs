using UnityEngine;

/// <summary>
/// Starts the parachute fall when a player carrying a parachute bag enters.
/// </summary>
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
    mePlayer bot = collider2D.gameObject.GetComponent<mePlayer>();

    if (bot != null && bot.meParachuteBag != null)
    {
        bot.FallingFromBuildingForParachute();
        // The state is set right after FallingFromBuildingForParachute, so the final state is
        // fallingFromBuildingWithParachute whatever that call sets.
        bot.playerState = mePlayer.PlayerState.fallingFromBuildingWithParachute;
        CapsuleCollider2D playerCollider = bot.gameObject.GetComponent<CapsuleCollider2D>();
        // Trigger mode lets the player pass through colliders during the fall; meGameplayTrigger3
        // turns it off again.
        playerCollider.isTrigger = true;
    }
}

}
