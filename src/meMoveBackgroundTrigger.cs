/*
 * Listens for 2D trigger entries and, for a collider carrying mePlayer, checks whether that
 * player's state is anything other than fallingFromBuildingWithParachute.
 */
using UnityEngine;

public class meMoveBackgroundTrigger : MonoBehaviour
{
    #region-------Initialisations-----
    [SerializeField]
    meBackground background;
    #endregion

    #region------OnTriggerEnter2D-------
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Null colliders are ignored before the component lookups.
        if (other != null)
        {
            Transform otherTrans = other.gameObject.GetComponent<Transform>();
            if (otherTrans.GetComponent<mePlayer>() != null)
            {
                if (otherTrans.GetComponent<mePlayer>().playerState != mePlayer.PlayerState.fallingFromBuildingWithParachute)
                {

                }
            }
        }
    }
    #endregion
}
