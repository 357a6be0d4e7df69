/*
 * Declares a Directions enum with a serialized field; a left mouse press fetches the enum's
 * values.
 */
using UnityEngine;

public class Test4 : MonoBehaviour
{
    public enum Directions
    {
        none, north, east, west, south
    };

    public Directions direction;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            System.Enum.GetValues(typeof(Directions));
        }
    }
}
