/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class meRoofFloorBase : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
