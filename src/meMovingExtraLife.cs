/*
 * Moves this object toward targetPos at moveSpeed units per second each frame and deactivates it
 * once it is within 0.2 units.
 */
using UnityEngine;

public class meMovingExtraLife : MonoBehaviour {
    public Vector2 targetPos;

    [SerializeField]
    private float moveSpeed = 1f;

    private void Update()
    {
       
        transform.position = Vector2.MoveTowards(transform.position, targetPos , Time.deltaTime * moveSpeed);

        if (Mathf.Abs( Vector2.Distance(transform.position ,targetPos)) < 0.2f)
        {
            gameObject.SetActive(false);
        }
    }
}
