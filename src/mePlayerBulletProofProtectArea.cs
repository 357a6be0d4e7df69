/*
 * Shield trigger area that handles only objects carrying meBullet: it deactivates the bullet,
 * moves the hit particles to the left or right point depending on which side the bullet is on,
 * plays them and reports mission progress. Enter and stay events both route to the same check.
 */
using UnityEngine;

public class mePlayerBulletProofProtectArea : MonoBehaviour {

	[SerializeField]
	private ParticleSystem bulletHitEffect;

	[SerializeField]
	private Transform leftHitPos; 

	[SerializeField]
	private Transform rightHitPos;

	// _______________

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other != null) {
			Transform otherTransform = other.gameObject.GetComponent<Transform> ();

			WhenHitByBullet (otherTransform);
		}
	}

	void OnTriggerStay2D (Collider2D other) {		
		if (other != null) {
			Transform otherTransform = other.gameObject.GetComponent<Transform> ();

			WhenHitByBullet (otherTransform);
		}
	}

	void WhenHitByBullet(Transform _t) {
		// Deactivating the bullet ends its trigger callbacks; a bullet exactly level in x with the
		// area moves the effect to neither point, so it plays where it last was.
		if (_t.GetComponent <meBullet>()) {
			_t.gameObject.SetActive (false);

			// Check Position
			if (_t.position.x < transform.position.x) {
				bulletHitEffect.transform.localPosition = leftHitPos.localPosition;
			} else if (_t.position.x > transform.position.x) {
				bulletHitEffect.transform.localPosition = rightHitPos.localPosition;
			}

			bulletHitEffect.Play ();
            // One unit of progress per bullet, reported only while misssion[14].isMissionChange is
            // false.
            if (!meGameManager.instance.missionController.misssion[14].isMissionChange)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.GetHitOnShieldByEnemyProjectiles, 1);
            }
		}
	}
}
