/*
 * Passes each collider entering this trigger to the parachute-area check of the inspector-assigned
 * player.
 */
using UnityEngine;

public class mePlayerParachuteArea : MonoBehaviour
{

    [SerializeField]
    private mePlayer player;

    
    private void OnTriggerEnter2D(Collider2D other)
    {
            player.CheckCollidersByPlayerParachuteArea(other);
    }
}
