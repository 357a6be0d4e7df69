/*
 * Serializable data holding one float horizontal position, with no behaviour of its own.
 */
using UnityEngine;


[System.Serializable]
public class EnemyStatic {

	public float xPos;

}
