/*
 * Field-only serializable class whose single value is a horizontal position.
 */
using UnityEngine;


[System.Serializable]
public class Explosive {
	public float xPos;
}
