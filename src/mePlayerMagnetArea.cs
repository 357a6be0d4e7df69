/*
 * Takes the mePlayer from a parent at Start and passes each non-null collider entering this
 * trigger to its magnet-area check.
 */
using UnityEngine;

public class mePlayerMagnetArea : MonoBehaviour {

    [SerializeField]
    private mePlayer player;

	
	void Start () {
        player = GetComponentInParent<mePlayer>();
	}



    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            player.CheckCollidersByPlayerMagnetArea(other);
        }
    }
}
