/*
 * Subclasses meFloor without adding anything, so it behaves exactly like meFloor under a separate
 * component type.
 */
using UnityEngine;

public class meHardFloor : meFloor {
}
