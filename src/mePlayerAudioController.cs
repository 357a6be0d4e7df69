/*
 * Plays the player's sound effects through meAudioController on this GameObject's AudioSource, and
 * only while the game state is InGame. The jet pack clip is passed with a true flag, unlike the
 * others; StopJetPackSound has no state check.
 */
using UnityEngine;

public class mePlayerAudioController : MonoBehaviour {

	private AudioSource audioSource;

	[SerializeField]
	private AudioClip headHitClip;

	[SerializeField]
	private AudioClip footStepClip;

	[SerializeField]
	private AudioClip deathClipHit;

	[SerializeField]
	private AudioClip deathClipElectric;

	[SerializeField]
	private AudioClip reviveClip;

	[SerializeField]
	private AudioClip jetPackClip;

	// _____________________________

	// Use this for initialization
	void Start () {
		// Every Play method hands this source to PlaySFXAudio, so the component must share the
		// GameObject with an AudioSource.
		audioSource = GetComponent<AudioSource> ();
	}
	
	public void PlayFootStepClip() {
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
			// Footsteps pass 0.3 where every other clip passes 1.
			meAudioController.instance.PlaySFXAudio (audioSource, footStepClip, false, 0.3f);
		}
		
	}

	public void PlayDeathSoundHit() {
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
			meAudioController.instance.PlaySFXAudio (audioSource, deathClipHit, false, 1);
		}
	}

	public void PlayDeathSoundElectric() {
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
			meAudioController.instance.PlaySFXAudio (audioSource, deathClipElectric, false, 1);
		}
	}

	public void PlayRevieSound() {
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
			meAudioController.instance.PlaySFXAudio (audioSource, reviveClip, false, 1);
		}
	}

	public void PlayJetPackSound() {
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
			meAudioController.instance.PlaySFXAudio (audioSource, jetPackClip, true, 1);
		}
	}

	public void StopJetPackSound() {
		// Stops whatever this shared source is playing, not only the jet pack clip.
		audioSource.Stop ();
	}
}
