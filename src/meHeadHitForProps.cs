/*
 * Forwards each non-null collider entering this trigger to the assigned player's prop head-hit
 * check.
 */
using UnityEngine;

public class meHeadHitForProps : MonoBehaviour
{
	[SerializeField]
	private mePlayer player;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other != null)
		{
			player.CheckCollidersByHeadHitForProps(other);
		}
	}
}
