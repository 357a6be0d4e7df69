/*
 * Shows the broken-wall child when a missile enters the wall's trigger, and hides it whenever the
 * wall is disabled. A wall that meFloor switches off and later back on therefore returns intact.
 */
using UnityEngine;

public class meFloorSideWall : MonoBehaviour {

    // Public Properties:
    [SerializeField]
    private Transform brokenWall;

    private void OnTriggerEnter2D(Collider2D other) {
        if (other != null) {
            Transform otherTransform = other.GetComponent<Transform>();
            if (otherTransform.GetComponent<meMissile>() != null) {
                // Activating Broken Wall Animation:
                ActivateBrockenWall();
            }
        }
    }

    private void OnDisable() {
        brokenWall.gameObject.SetActive(false);
    }

    private void ActivateBrockenWall() {
        brokenWall.gameObject.SetActive(true);
    }
}
