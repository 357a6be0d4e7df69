/*
 * Records its vertical distance below the player at start. MoveWithPlayer then places it at x 0
 * with that same offset below the player.
 */
using UnityEngine;

public class meMovingWithPlayer : MonoBehaviour {

[SerializeField] private mePlayer player;
private float yDifference;

// Use this for initialization
void Start () 
{
yDifference = player.transform.position.y - transform.position.y;
}

void MoveWithPlayer()
{
// Assigning a Vector2 also sets z to 0.
transform.position = new Vector2(0f, player.transform.position.y - yDifference);
}

}
