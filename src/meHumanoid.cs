/*
 * Moves a character along its local right axis every frame. When
 * TurnPlayerAfterRaycast_byLateUpdate is called, it casts a short ray ahead and reacts to whatever
 * the ray hits. Side walls turn it around. Props are counted and pushed by ordinary characters but
 * turn dynamic enemies. Mystery boxes are counted only by ordinary characters. Laser fences and
 * broken side walls turn it only for dynamic enemies or during the post-revive relaxation. Turning
 * flips the Y rotation, which also reverses the direction of travel.
 */
using UnityEngine;

public class meHumanoid : MonoBehaviour {
		
public LayerMask layerMask;
public Transform raycastFromTransform;
public bool isDynamicEnemy;

public float raycastLength = 0.75f;
public float moveSpeed = 1f;
public bool movingRight = true;

public virtual void TurnPlayerAfterRaycast_byLateUpdate()
{
			Vector2 raycastPosition = raycastFromTransform.position;
			Debug.DrawRay(raycastPosition, transform.right, Color.green);

			if (CheckAndReturnTransformAfterRayCast (raycastPosition, transform.right, raycastLength, layerMask) != null) 
			{
				Transform _transform = CheckAndReturnTransformAfterRayCast (raycastPosition, transform.right, raycastLength, layerMask);

				if (_transform.GetComponent<meFloorSideWall> ()) 
				{
					ChangeRotation ();
				}

				if (_transform.GetComponent<meProps> ()) 
				{
					if (!isDynamicEnemy) 
					{
						_transform.GetComponent<meProps> ().IncreaseCounterAndRewardPlayer ();
					}

					if (isDynamicEnemy) 
					{
						ChangeRotation ();
					}

					if (!isDynamicEnemy) 
					{
						// Pushes the prop away from this character. If this character has the
						// greater x, the force is negative: for example, a forceAmount of 50 gives
						// (-50, 0).
						float dir = this.transform.position.x > _transform.position.x ? -1 : 1;
						Vector2 forceDir = new Vector2 (_transform.GetComponent<meProps> ().forceAmount*dir, 0f);

						// The prop must carry a Rigidbody2D.
						_transform.GetComponent <Rigidbody2D>().AddForce(forceDir);
					}
				}
		
				if (!isDynamicEnemy && _transform.GetComponent<meMysteryBox> ()) 
				{
					_transform.GetComponent<meMysteryBox> ().IncreaseCounterAndRewardPlayer ();
				}

                if(meGameManager.instance.relaxationAfterRevive || isDynamicEnemy)
                {
                    if (_transform.GetComponent<meWallLaserFence>()|| _transform.GetComponent<meSideWallBrokenNotifier>())
                    {
                        ChangeRotation();
                    }
                }
			}

}

void Update()
{
MovementBy_byUpdate();	
}

void ApplyForce(Transform transform_, Vector2 dir)
{
transform_.GetComponent <Rigidbody2D>().AddForce(dir);
}

public void MovementBy_byUpdate()
{
// The move is in Space.Self along right, so the 180° Y flip from ChangeRotation makes the
// character walk the other way.
transform.Translate(Vector3.right * Time.deltaTime * moveSpeed, Space.Self);
Debug.DrawRay(transform.position, Vector2.up*3f, Color.green);
}

/// <summary>
/// Both checks read movingRight before it is toggled, so exactly one rotation applies: 180° on Y
/// when it was moving right, and 0 when it was moving left.
/// </summary>
public void ChangeRotation()
{
if(!movingRight)
{
transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
}

if(movingRight)
{
transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
}

movingRight = !movingRight; 
}

public Transform CheckAndReturnTransformAfterRayCast(Vector2 _origin, Vector2 _direction, float _distance, LayerMask _layersToIgnore)
{
Debug.DrawRay(transform.position, _direction, Color.green);

// The mask is inverted, so the ray hits every layer except those in the layer mask passed in.
RaycastHit2D hit = Physics2D.Raycast(_origin, _direction, _distance, ~_layersToIgnore);

if (hit.collider != null)
        {
            return hit.collider.transform;
        }
        else
        {
            return null;
        }
}
}
