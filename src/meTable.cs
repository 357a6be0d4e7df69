/*
 * Deactivates this prop when a collision starts while its own squared speed exceeds 20, about 4.47
 * units per second.
 */
using UnityEngine;

public class meTable : meProps {

    private void OnCollisionEnter2D(Collision2D other)
    {
        DisplayVelocity("Table", other);

        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude > 20)
        {
            gameObject.SetActive(false);
        }
    }
}
