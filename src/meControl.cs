/*
 * Offers virtual left and right moves that push the Rigidbody2D with a constant force of _Speed
 * along the world x axis; Start must run before either is called.
 */
using UnityEngine;

public class meControl : MonoBehaviour
{
	[SerializeField]
	private float _Speed = 20f;

	private Rigidbody2D _rigidBody2D;

	void Start()
	{
		_rigidBody2D = GetComponent<Rigidbody2D>();
	}
		
	public virtual void FixedUpdate()
	{
	}

	public virtual void MoveLeft()
	{
		_rigidBody2D.AddForce( Vector2.left * _Speed);
	}
	
	public virtual void MoveRight()
	{
		_rigidBody2D.AddForce( Vector2.right * _Speed);	
	}
}
