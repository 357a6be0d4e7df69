/*
 * Steers the player by tilting the device. Each physics step reads the accelerometer's x value.
 * Outside a dead zone of plus or minus neglegibleTiltValue it translates the transform left or
 * right by speed times frame time and plays the matching parachute lean animation. Inside the dead
 * zone it plays the normal animation.
 */
using UnityEngine;

public class meGyroControl : MonoBehaviour
{
	/// <summary>
	/// This movement script allows you to move the player 
	/// by tilting the device. Attach to the player
	/// </summary>
	public enum State
	{
		Left, Right, None
	}
	
	private State state = State.None;

	[SerializeField]
	private float _Speed = 200f;
	
	private Vector2 myPosition;
	
	private Rigidbody2D _rigidBody2D;
	
	private float _halfScreen;
	
	private bool _clicked;
	private bool _leftClicked;
	private bool _rightClicked;
	
	private Vector2 mousePosition;

	private mePlayerAnimationController playerAnimationController;

	[SerializeField]
	private float neglegibleTiltValue = 0.1f;

	// Use this for initialization
	void Start ()
	{
		_rigidBody2D = GetComponent<Rigidbody2D>();
		playerAnimationController = GetComponent<mePlayerAnimationController>();

		myPosition = transform.position;
		_halfScreen = Screen.width / 2;
	}

	void FixedUpdate()
	{
		float tiltAroundY = Input.acceleration.x;

		// With the default 0.1, a reading of 0.05 stays neutral, -0.3 moves left and 0.3 moves
		// right. A reading of exactly 0.1 or -0.1 matches no branch, so nothing changes.
		if (tiltAroundY > -neglegibleTiltValue && tiltAroundY < neglegibleTiltValue)
		{
			playerAnimationController.ParachuteNormalAnimation();
		}
		else if (tiltAroundY < -neglegibleTiltValue)
		{
			playerAnimationController.ParachuteLeftAnimation();
			transform.Translate(-transform.right * _Speed * Time.deltaTime);
		}
		else if (tiltAroundY > neglegibleTiltValue)
		{
			playerAnimationController.ParachuteRightAnimation();
			transform.Translate(transform.right * _Speed * Time.deltaTime);
		}
	}
}
