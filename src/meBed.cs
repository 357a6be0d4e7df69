/*
 * Deactivates this prop when a collision starts while its own squared speed exceeds 6, about 2.45
 * units per second.
 */
using UnityEngine;

public class meBed : meProps
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        DisplayVelocity("Bed", other);

        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude > 6)
        {
            gameObject.SetActive(false);
        }
    }
}
