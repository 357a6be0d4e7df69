/*
 * Declares an empty component with no fields or methods, so it adds no behavior of its own.
 */
using UnityEngine;

public class meFloorNumberCounterParent : MonoBehaviour {
}
