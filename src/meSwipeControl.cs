/*
 * Turns a swipe by the first touch into one sideways push on the Rigidbody2D. The start point is
 * stored when the touch begins and compared with the end point when the touch lifts.
 */
using UnityEngine;

public class meSwipeControl : MonoBehaviour
{
	private Rigidbody2D _rigidBody2D;
	
	private Vector2 _firstPosition = Vector2.zero;
	private Vector2 _secondPosition = Vector2.zero;
	
	private Vector2 _difference = Vector2.zero;
	
	private float _delta = 0.5f;

	[SerializeField]
	private float _Speed = 20f;

	// Use this for initialization
	void Start()
	{
		_rigidBody2D = GetComponent<Rigidbody2D>();
		
		_firstPosition = Vector2.zero;
		_secondPosition = Vector2.zero;
		
		_difference = Vector2.zero;
	}

	void Update ()
	{
		if (Input.touchCount > 0)
		{
			Touch _touch = Input.GetTouch(0);

			switch(_touch.phase)
			{
				case TouchPhase.Began:
					_firstPosition = new Vector2(_touch.position.x,_touch.position.y);
					break;
					
				case TouchPhase.Ended:
					_secondPosition = new Vector2(_touch.position.x, _touch.position.y);
					_difference = _firstPosition - _secondPosition;
					_difference.Normalize();
	
	
					// The difference is start minus end, so a leftward swipe gives a positive x
					// and pushes right. A swipe from (300,0) to (100,20) normalizes to about
					// (0.995,-0.0995), which is inside the 0.5 band; steeper swipes are ignored.
					if(_difference.y > -_delta && _difference.y < _delta)
					{
						if(_difference.x > 0)
						{
							_rigidBody2D.AddForce(Vector2.right * _Speed);
						}
						if(_difference.x < 0)
						{
							_rigidBody2D.AddForce(Vector2.left * _Speed);	
						}
					}
					
					break;
			}
		}
	}
}
