/*
 * Deactivates this prop when a collision starts while its own squared speed exceeds 10, about 3.16
 * units per second.
 */
using UnityEngine;

public class meChair : meProps {
    private void OnCollisionEnter2D(Collision2D other)
    {
        DisplayVelocity("Chair", other);

        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude > 10)
        {
            gameObject.SetActive(false);
        }
    }
}
