/*
 * Coroutines shake a transform by jittering its rotation around the rotation it had when the shake
 * began, and intensity falls by shakeDecay each frame until it is no longer positive. The state is
 * kept in static fields, so all shakes share one intensity and origin, and starting a new shake
 * overwrites them.
 */
using UnityEngine;
using System.Collections;

public class meCameraShake : MonoBehaviour {

	private static Vector3 originPosition;
	private static Quaternion originRotation;
	private static float shakeIntensity;
	private static float shakeDecay = 0.002f;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// This overload starts at intensity 0.3. At 0.002 per frame that lasts about 150 frames.
	/// </summary>
	public static IEnumerator Shake(Transform t) {

		originPosition = t.position;
		originRotation = t.rotation;
	
		shakeIntensity = .3f;

		while (shakeIntensity > 0)
		{
			// Each quaternion component, w included, is offset by up to 0.2 times the current
			// intensity, so the jitter shrinks as the intensity decays.
			t.rotation = new Quaternion(originRotation.x + Random.Range(-shakeIntensity,shakeIntensity) * .2f,
			 originRotation.y + Random.Range(-shakeIntensity,shakeIntensity) * .2f,
			  originRotation.z + Random.Range(-shakeIntensity,shakeIntensity) * .2f, 
			  originRotation.w + Random.Range(-shakeIntensity,shakeIntensity) * .2f);

			shakeIntensity -= shakeDecay;
			// Yielding a value from the coroutine waits one frame before the next jitter.
			yield return false;
		}
	}

	/// <summary>
	/// This overload uses the same loop with a starting intensity chosen by the caller. Zero or a
	/// negative value ends at once and leaves the rotation untouched.
	/// </summary>
	public static IEnumerator Shake(Transform t, float intensity) {

		originPosition = t.position;
		originRotation = t.rotation;
	
		shakeIntensity = intensity;

		while (shakeIntensity > 0)
		{
			t.rotation = new Quaternion(originRotation.x + Random.Range(-shakeIntensity,shakeIntensity) * .2f,
			 originRotation.y + Random.Range(-shakeIntensity,shakeIntensity) * .2f,
			  originRotation.z + Random.Range(-shakeIntensity,shakeIntensity) * .2f, 
			  originRotation.w + Random.Range(-shakeIntensity,shakeIntensity) * .2f);

			shakeIntensity -= shakeDecay;
			yield return false;
		}
	}
}
