/*
 * Passes each collider entering this trigger to the player's landing check.
 */
using UnityEngine;

public class mePlLandedTrigger : MonoBehaviour
{
	[SerializeField]
	private mePlayer player;

	void OnTriggerEnter2D(Collider2D other)
	{
		player.CheckColliderByLandedTrigger(other);
	}
}
