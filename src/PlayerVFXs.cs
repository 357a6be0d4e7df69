/*
 * Serializable bundle of GameObject references for the player's effects, so one inspector field
 * can expose them together.
 */
using UnityEngine;

[System.Serializable]
public class PlayerVFXs {

	// Player Different VFX
	public GameObject reviveVfx;

	public GameObject reviveShokWaveVfx;

	public GameObject magnet;

	public GameObject bulletProof;

	public GameObject lifeCollect;

	public GameObject coinDoublerEffect;

	public GameObject dustLandingEffect;
}
