/*
 * Unity's visibility callbacks keep isVisibleByCamera true while this object's renderer is seen by
 * any camera, and false otherwise.
 */
using UnityEngine;

public class VisibleOrNot : MonoBehaviour
{
    public bool isVisibleByCamera;

    // Use this for initialization
    void Start()
    {
    }

    private void OnBecameInvisible()
    {
        isVisibleByCamera = false;
    }

    private void OnBecameVisible()
    {
        isVisibleByCamera = true;
    }
}
