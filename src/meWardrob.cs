/*
 * Deactivates this prop when a collision starts while its own squared speed exceeds 8, about 2.83
 * units per second.
 */
using UnityEngine;

public class meWardrob : meProps
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        DisplayVelocity("Wardrob", other);

        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude > 8)
        {
            gameObject.SetActive(false);
        }
    }
}
