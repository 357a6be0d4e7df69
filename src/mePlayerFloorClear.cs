/*
 * Short-lived clearing trigger: each enable schedules self-deactivation 0.5 s later, and until
 * then anything entering it is cleared. Enemies die with an effect, bullets are hidden, props
 * explode and pickups vanish.
 */
using UnityEngine;

public class mePlayerFloorClear : MonoBehaviour {

	void OnEnable() {
		// Every re-enable schedules a new 0.5 s deactivation.
		Invoke ("DeactivateGameObject", 0.5f);
	}

	void DeactivateGameObject() {
		gameObject.SetActive (false);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other != null) {
			Transform otherTransform = other.GetComponent<Transform> ();

			// Enemies and bullets also get localPosition reset to zero after being hidden; the
			// checks are separate ifs, so an object carrying several of these components gets each
			// treatment.
			if (otherTransform.GetComponent <meEnemy_Static>() || otherTransform.GetComponent <meEnemy_Dynamic>()) {
				meVFX_Controller.PlayEffects ("CS_VFX_EnemyDie", otherTransform.position);
				otherTransform.gameObject.SetActive (false);
				otherTransform.localPosition = Vector2.zero;
			} 

			if (otherTransform.GetComponent <meBullet>()) {
				otherTransform.gameObject.SetActive (false);
				otherTransform.localPosition = Vector2.zero;
			} 

			// Props are not deactivated here; only ShowExplosion is called on them.
			if (otherTransform.GetComponent <meProps>()) {              
				otherTransform.GetComponent <meProps>().ShowExplosion();
			}

			if (otherTransform.GetComponent<meCoinDoubler>() || otherTransform.GetComponent<meCoinMagnet> () || otherTransform.GetComponent<meExtraLifePack> () || otherTransform.GetComponent<meJetPack> () || otherTransform.GetComponent<meBulletProof>()) {
				otherTransform.gameObject.SetActive (false);
			}
		}
	}
}
