/*
 * Handles colliders entering this trigger by looking for a player component on them.
 */
using UnityEngine;

public class meParachuteCoinPatternResseter : MonoBehaviour {

public void OnTriggerEnter2D (Collider2D other)
{
    if (other != null)
    {
        Transform otherTransform = other.GetComponent<Transform>();    
        mePlayer player = otherTransform.GetComponent<mePlayer>();

        if (player != null)
        {

        }
    }
}

}
