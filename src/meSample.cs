/*
 * Holds two inspector GameObject fields, a Transform and an integer set to 10.
 */
using UnityEngine;

public class meSample : MonoBehaviour
{
    public GameObject sampleObject;
    public GameObject anotherSampleObject;
    Transform someTransform;
    int sampleInt = 10;
}
