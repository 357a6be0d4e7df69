/*
 * Ends the parachute phase when the player enters. It destroys the spawned coin patterns, removes
 * the parachute, turns off jump control, sets the player to running and switches the background to
 * horizontal parallax. Any collider tagged Base also switches the camera to horizontal movement.
 */
using UnityEngine;

public class meParachuteTrigger : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D collider2D_)
	{
		mePlayer player = collider2D_.gameObject.GetComponent<mePlayer>();
		if(player != null)
		{
			meObjectsPoolingManager.instance.parachuteCoinManager.stopCoinPattern();
			
			player.DeActivateParachute();
			player.DettachParachute();
			
			meGameManager.instance.TogglePlayerJumpControl(false);			
			player.playerState = mePlayer.PlayerState.running;

			meObjectsPoolingManager.instance.background.backgroundParallex.SetHorizontalParallex();
		}

		if(collider2D_.tag == "Base")
		{
			meCameraController._instance._currentMovementState = MovementState.Horizontal;
		}
	}
}
