/*
 * Keeps one of three player movement components enabled. Start finds the click, swipe and gyro
 * controls in the scene and turns on click only, and OnClick switches to the control it is named.
 */
using UnityEngine;

public class ToggleControl : MonoBehaviour
{
	private meClickControl _clickControl;
	private meSwipeControl _swipeControl;
	private meGyroControl _gyroControl;

	// Use this for initialization
	void Start()
	{
		_clickControl = FindObjectOfType<meClickControl>();
		_swipeControl = FindObjectOfType<meSwipeControl>();
		_gyroControl = FindObjectOfType<meGyroControl>();

		_clickControl.enabled = true;
		_swipeControl.enabled = false;
		_gyroControl.enabled = false;
	}

	/// <summary>
	/// A name other than "Click", "Swipe" or "Gyro" matches no case and leaves the current control
	/// unchanged.
	/// </summary>
	public void OnClick(string name_)
	{
		switch (name_)
		{
			case "Click":
				_clickControl.enabled = true;
				_swipeControl.enabled = false;
				_gyroControl.enabled = false;
				break;
			case "Swipe":
				_clickControl.enabled = false;
				_swipeControl.enabled = true;
				_gyroControl.enabled = false;
				break;
			case "Gyro":
				_clickControl.enabled = false;
				_swipeControl.enabled = false;
				_gyroControl.enabled = true;
				break;
		}
	}

}
