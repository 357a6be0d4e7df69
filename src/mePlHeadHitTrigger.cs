/*
 * Passes each collider entering this trigger to the player's head-hit check.
 */
using UnityEngine;

public class mePlHeadHitTrigger : MonoBehaviour
{
	[SerializeField]
	private mePlayer player;

	void OnTriggerEnter2D(Collider2D other)
	{
		player.CheckCollidersByHeadHit(other);
	}
}
