/*
 * Holds easy, medium and hard floor sprite arrays assigned in the Inspector.
 */
using UnityEngine;

public class meResourcesController : MonoBehaviour {
    public Sprite[] easyFloorSprites;
    public Sprite[] mediumFloorSprites;
    public Sprite[] hardFloorSprites;
}
