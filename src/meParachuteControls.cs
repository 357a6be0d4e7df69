/*
 * Keeps the object inside a horizontal band around the main camera. Each physics step clamps its x
 * between camera x minus minValue and camera x plus maxValue, and leaves y unchanged.
 */
using UnityEngine;

public class meParachuteControls : MonoBehaviour
{
	#region Implement with inspector
	[SerializeField]
	private Transform center;
	[SerializeField]
	private float minValue = 5f;
	[SerializeField]
	private float maxValue = 5f;
	#endregion
	
	private Vector2 myPosition;
	private Camera mainCame;

	void OnEnable ()
	{
	}
	
		
	// Use this for initialization
	void Start ()
	{
		myPosition = transform.position;
		mainCame = meObjectsPoolingManager.instance.mainCamera;
	}

	void FixedUpdate ()
	{
		Vector2 clampedPosition = transform.position;
		// With both bounds at 5 and the camera at x 10, an object at x 17 is moved back to x 15.
		clampedPosition.x = Mathf.Clamp(clampedPosition.x, meObjectsPoolingManager.instance.mainCamera.transform.position.x - minValue,
			meObjectsPoolingManager.instance.mainCamera.transform.position.x + maxValue);
		
		transform.position = clampedPosition;
	}

	void LateUpdate()
	{
	}
}
