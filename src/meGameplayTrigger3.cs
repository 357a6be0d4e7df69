/*
 * When a player enters, this trigger generates the next building through the pooled chunk
 * controller and disables itself. It then makes the player's capsule collider solid again, resets
 * all parachute coin patterns and hides the parachute area.
 */
using UnityEngine;

public class meGameplayTrigger3 : MonoBehaviour {

	[SerializeField] private mePCG_ChunkController pcgChunkController;

	public void OnTriggerEnter2D (Collider2D other)
	{
		if (other != null) 
		{
			Transform otherTransform = other.GetComponent<Transform> ();
			mePlayer player = otherTransform.GetComponent<mePlayer> ();

			if (player != null) 
			{
				meObjectsPoolingManager.instance.pcgChunkController.GenerateNextBuildingAndDeactivatePrevious ();

				this.gameObject.SetActive (false);

				CapsuleCollider2D playerCollider = player.gameObject.GetComponent<CapsuleCollider2D> ();
				// Undoes the isTrigger = true set by meParachuteStartTrigger when the parachute
				// fall starts, so the player collides with the ground again.
				playerCollider.isTrigger = false;

				meObjectsPoolingManager.instance.parachuteCoinManager.ResetAllCoinPatterns ();
				meObjectsPoolingManager.instance.pcgChunkController.parachuteAreaController.gameObject.SetActive (false);
			}
		}

	}

}
