using UnityEngine;

public class mePlayerBetterJump : MonoBehaviour {

	private Rigidbody2D playerRigidbody;

	[SerializeField]
	private float fallMultiplier = 2.5f;

	// _______________

	// Use this for initialization
	void Start () {
		playerRigidbody = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only while falling, adds (fallMultiplier - 1) times gravity, so with 2.5 and gravity
		// -9.81 the fall speeds up by a further 14.7 per second each second.
		if (playerRigidbody.velocity.y < 0) {
			playerRigidbody.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
		}
	}
}
