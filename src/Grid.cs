/*
 * Draws an editor gizmo grid around the current scene camera, lines spaced by width and height,
 * covering 1200 units left and right and 800 up and down.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
    public float width = 32;
    public float height = 32;
    void Start()
    {

    }

    void Update()
    {

    }
    void OnDrawGizmos()
    {
        Vector3 pos = Camera.current.transform.position;

        for (float y = pos.y - 800.0f; y < pos.y + 800.0f; y += height)
        {
            // Flooring to a multiple of height snaps lines to the world grid rather than the
            // camera; y 45 with height 32 draws at 32.
            Gizmos.DrawLine(new Vector3(-1000000.0f, Mathf.Floor(y / height) * height, 0.0f),
                            new Vector3(1000000.0f, Mathf.Floor(y / height) * height, 0.0f));
        }

        for (float x = pos.x - 1200.0f; x < pos.x + 1200.0f; x += width)
        {
            Gizmos.DrawLine(new Vector3(Mathf.Floor(x / width) * width, -1000000.0f, 0.0f),
                            new Vector3(Mathf.Floor(x / width) * width, 1000000.0f, 0.0f));
        }
    }

}
