/*
 * Runs when the player enters this trigger on the ground floor. It activates the floor's left side
 * wall, plays the voice-over, marks the player as inside the building, starts the in-game music
 * and turns off the ground parachute landing area. Player jump control is enabled 0.9 seconds
 * later through a name-based Invoke, and the object deactivates itself so the trigger does not
 * fire again.
 */
using UnityEngine;
using UnityEngine.UI;

public class meGroundFloorSideWallActivator : MonoBehaviour {

    [SerializeField]
    private meFloorSideWall leftSideWallOfGroundFloor;

    private void OnTriggerEnter2D(Collider2D other) {
        if (other != null) {
            Transform otherTransform = other.GetComponent<Transform>();
            if (otherTransform.GetComponent<mePlayer>()) {
                leftSideWallOfGroundFloor.gameObject.SetActive(true);
                meAudioController.instance.voiceOverAudCont.PlaySecureNextBuildingSound();
                otherTransform.GetComponent<mePlayer>().playerEnteredToTheBuilding = true;
                Invoke("ActivatePlayerJumpUI", 0.9f);

                // Start the actual gamePlayBG music:
                meAudioController.instance.PlayBG_InGameMusic();

                // Parachute Land Area of Ground Floor deactivating:
                meObjectsPoolingManager.instance.pcgChunkController.parachuteAreaGround.ToggleCamAndParachuteTrigger(false);

                gameObject.SetActive(false);
            }
        }
    }

    private void ActivatePlayerJumpUI() {
        meGameManager.instance.TogglePlayerJumpControl(true);
    }
}
