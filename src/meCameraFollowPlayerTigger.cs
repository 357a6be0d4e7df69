/*
 * The first time a player collider enters, this trigger switches off its own GameObject and asks
 * the assigned camera controller to set its offset, so it fires once until re-enabled.
 */
using UnityEngine;

public class meCameraFollowPlayerTigger : MonoBehaviour {

[SerializeField] private meCameraController camController;

private void OnTriggerEnter2D (Collider2D other)
{
	if (other != null) 
	{
		Transform otherTransform = other.gameObject.GetComponent<Transform> ();    
		mePlayer player = otherTransform.GetComponent<mePlayer> ();

		if(player!=null)
		{
		this.gameObject.SetActive(false);
		camController.SetOffset();
		}
	}
}

}
