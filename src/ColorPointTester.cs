/*
 * Serializable colour-and-position pair, plus a component exposing one pair, an array of pairs and
 * plain vectors as Inspector fields.
 */
using UnityEngine;

[System.Serializable]
public class ColorPoint
{
    public Color color;
    public Vector3 position;
}
public class ColorPointTester : MonoBehaviour
{
    public ColorPoint point;
    public ColorPoint[] points;

    public Vector3 vector;
    public Vector3[] vectors;
}
