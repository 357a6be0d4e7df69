/*
 * An empty MonoBehaviour whose Start and Update contain no code.
 */
using UnityEngine;

public class meSideWallBrokenTrigger : MonoBehaviour
{


    void Start()
    {

    }


    void Update()
    {

    }
}
