/*
 * When a collider carrying mePlayer enters this trigger, it disables that player's click and gyro
 * controls, starts the building-entry background audio and clears the player's
 * playerEnteredToTheBuilding flag.
 */
using UnityEngine;

public class meDisablePlayerParachuteContoll : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	void OnTriggerEnter2D(Collider2D collider2D_)
	{
		mePlayer player = collider2D_.gameObject.GetComponent<mePlayer>();
		if(player != null)
		{
			player.GetComponent<meClickControl>().enabled = false;
			player.GetComponent<meGyroControl>().enabled = false;

			meAudioController.instance.PlayBG_BuildingEntring();
			player.playerEnteredToTheBuilding = false;
		}
	}
}
