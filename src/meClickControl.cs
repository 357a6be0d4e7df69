/*
 * Moves the player sideways while the left mouse button is held, picking the direction by which
 * side of the camera the pointer lies on in world space. Each frame Update translates the
 * transform by speed times frame time and plays the matching parachute lean animation. Releasing
 * the button sets the animation back to normal.
 */
using UnityEngine;

public class meClickControl : MonoBehaviour
{
	/// <summary>
	/// This movement script allows you to move the player via left and right clicks
	/// Attach to the player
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

	// Use this for initialization
	void Start ()
	{
		_rigidBody2D = GetComponent<Rigidbody2D>();
		playerAnimationController = GetComponent<mePlayerAnimationController>();

		myPosition = transform.position;
		_halfScreen = Screen.width / 2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		mousePosition = Vector2.zero;

		if (Input.GetMouseButtonDown(0))
		{
			_clicked = true;
			mousePosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			_clicked = false;
			playerAnimationController.ParachuteNormalAnimation();
		}
		
		if (_clicked == true)
		{
			mousePosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The pointer is converted through Camera.main but compared with the pooling manager's
			// camera x. A pointer exactly level with that x moves the player right.
			if (mousePosition.x >= meObjectsPoolingManager.instance.mainCamera.transform.position.x)
			{
				transform.Translate(transform.right * _Speed * Time.deltaTime);
				playerAnimationController.ParachuteRightAnimation();
			}
			else
			{
				transform.Translate(-transform.right * _Speed * Time.deltaTime);
				playerAnimationController.ParachuteLeftAnimation();
			}
		}
	}

	void FixedUpdate()
	{
	}
}
