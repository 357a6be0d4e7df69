/*
 * Fills a Slider from 0 to 1 over timeToComplete seconds. It raises the static onLoadingComplete
 * callback when the value passes 0.99.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProgressbar : MonoBehaviour
{
	public delegate void OnLoadingComplete();
	public static OnLoadingComplete onLoadingComplete; 

	Slider slider;
	public float timeToComplete;
	private float timeFraction;

	private bool startLoading;
	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider> ();
		slider.value = (0.00f);
		// With timeToComplete at 2, timeFraction is 0.5 per second, so the bar fills in about 2
		// seconds of frames.
		timeFraction = 1 / timeToComplete;
	}


	// Update is called once per frame
	void Update () {
		if (slider.value < 1f) {
			slider.value += timeFraction * Time.deltaTime;
		}
			
		// The startLoading latch keeps the callback to a single call.
		if (!startLoading && slider.value > 0.99f) {
			onLoadingComplete ();
			startLoading = true;
		}
	}
}
