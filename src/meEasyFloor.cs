/*
 * Adds nothing to meFloor and inherits all of its behaviour unchanged.
 */
using UnityEngine;

public class meEasyFloor : meFloor
{

}
