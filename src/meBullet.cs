/*
 * Moves the bullet along world x each frame, turned to face its direction, and deactivates it on
 * touching a side wall or laser fence; every deactivation hands it back to the parent static
 * enemy's list.
 */
using UnityEngine;

public class meBullet : MonoBehaviour
{
    private meEnemy_Static staticEnemy;

    public bool moveToRight;

    [SerializeField]
    private float bulletMoveSpeed = 1f;

    private void Awake()
    {
        // Looked up once; OnDisable relies on the bullet sitting under a meEnemy_Static.
        staticEnemy = GetComponentInParent<meEnemy_Static>();
    }

    private void OnDisable()
    {
        staticEnemy.AddBulletToList(this);
    }

    private void Update()
    {
        if (moveToRight)
        {
            // In world space, so the facing rotation set after it doesn't turn the path.
            transform.Translate(Vector2.right * Time.deltaTime * bulletMoveSpeed, Space.World);
            transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        }
        else
        {
            transform.Translate(-Vector2.right * Time.deltaTime * bulletMoveSpeed, Space.World);
            transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();

            // Any other collider leaves the bullet flying.
            if (otherTransform.GetComponent<meFloorSideWall>() || otherTransform.GetComponent<meWallLaserFence>())
            {
                gameObject.SetActive(false);
            }
        }
    }
}
