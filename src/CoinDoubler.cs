/*
 * Plain serializable record holding only a horizontal position, stored inside whatever object owns
 * it.
 */
using UnityEngine;

[System.Serializable]
public class CoinDoubler {

	public float xPos;

}
