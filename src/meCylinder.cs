/*
 * Deactivates this prop when a collision starts while its own squared speed exceeds 30, about 5.48
 * units per second.
 */
using UnityEngine;

public class meCylinder : meProps
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        DisplayVelocity("Gas Cylinder", other);

        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude > 30)
        {
            gameObject.SetActive(false);
        }
    }
}
