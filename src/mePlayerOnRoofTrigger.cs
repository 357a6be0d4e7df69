/*
 * Defines an OnEnable hook with an empty body, so enabling the component has no effect.
 */
using UnityEngine;

public class mePlayerOnRoofTrigger : MonoBehaviour {

void OnEnable()
{

}

}
