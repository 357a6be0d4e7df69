/*
 * A floor type that adds no members of its own to meFloor.
 */
using UnityEngine;

public class meMediumFloor : meFloor
{

}
