/*
 * Looks up a player component on whatever enters the trigger.
 */
using UnityEngine;

public class meGameplayTrigger1 : MonoBehaviour {

private void OnTriggerEnter2D (Collider2D collider2D_)
{
mePlayer player = collider2D_.gameObject.GetComponent<mePlayer>();

}

}
