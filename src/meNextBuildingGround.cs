/*
 * When the player collides with this ground, the camera is moved three seconds later to the next
 * building's x from the pooling manager's chunk controller.
 */
using UnityEngine;

public class meNextBuildingGround : MonoBehaviour
{
    [SerializeField]
    meCameraController cameraController;

    
    private void OnCollisionEnter2D(Collision2D other)
    {
            if (other != null)
            {
                Transform otherTr = other.gameObject.GetComponent<Transform>();
                if (otherTr.GetComponent<mePlayer>() != null)
                {
                    // The x is read when SetNextBuildingX runs, not at collision time. Repeated
                    // hits queue extra moves.
                    Invoke("SetNextBuildingX", 3f);


                }
            }
    }

    // Brings the camera to the next building's x, keeping its height.
    void SetNextBuildingX()
    {
        cameraController.transform.position = new Vector3(meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, cameraController.transform.position.y, cameraController.transform.position.z);
    }


}
