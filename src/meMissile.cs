/*
 * Flies a missile horizontally in world space, to the left or right depending on moveRight. It
 * drifts up and down on a sine wave and wobbles its rotation to match. Both use Time.time, so
 * missiles with the same settings wave in step. On entering a collider that has a
 * meSideWallBreakable, it deactivates that wall object.
 */
using UnityEngine;

public class meMissile : MonoBehaviour {
public bool moveRight;

[SerializeField] private float missileMoveSpeed = 1f;
public float amplitude = 1f;
public float sinWaveSpeed = 1f;
public float rotationSpeed = 1f;

/// <summary>
/// Points the missile along its travel direction: -90° on Z for right and 90° for left. This is
/// reapplied each time the object is enabled.
/// </summary>
private void OnEnable()
{
if(moveRight)
{
this.transform.rotation = Quaternion.Euler(0f, 0f, -90);
}
else if(!moveRight)
{
this.transform.rotation = Quaternion.Euler(0f, 0f, 90);
}
}

private void Update()
{
if(moveRight)
{
// The vertical step is scaled by deltaTime too, so the wave is the same at any frame rate.
this.transform.Translate(new Vector2(Time.deltaTime* (missileMoveSpeed), Mathf.Sin(Time.time * sinWaveSpeed) * amplitude * Time.deltaTime), Space.World);
}
if(!moveRight)
{
this.transform.Translate(new Vector2(-Time.deltaTime* (missileMoveSpeed), Mathf.Sin(Time.time * sinWaveSpeed) * amplitude * Time.deltaTime), Space.World);
}

// The rotation rate follows the same sine as the vertical drift, so the nose tilts with the wave.
this.transform.Rotate(0f, 0f, Mathf.Sin(Time.time * sinWaveSpeed) * rotationSpeed * Time.deltaTime);
}

private void OnTriggerEnter2D (Collider2D other)
{
	if (other != null) 
	{
	Transform otherTransform = other.gameObject.GetComponent<Transform> ();   

	if(otherTransform.GetComponent<meSideWallBreakable>() !=null)
	{
	otherTransform.gameObject.SetActive(false);
	}
		
	}
}
}
