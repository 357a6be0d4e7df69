/*
 * Plays the missile sounds on this object's AudioSource through the shared audio controller, each
 * only while the game state is InGame. The warning beep runs as a coroutine started by name, so
 * StopAdudioPlay can stop it by that same name and stop the source as well.
 */
using UnityEngine;
using System.Collections;

public class meMissileAudioController : MonoBehaviour
{
	AudioSource audioSource;

	[SerializeField]
	private AudioClip warnigBeepClip;
	[SerializeField]
	private AudioClip helicopterSoundClip;
	[SerializeField]
	private AudioClip missileTravelingClip;
	[SerializeField]
	private AudioClip missileBlastClip;    

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
	}

	public void PlayWarningBeepSound()
	{
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame && gameObject.activeSelf == true)
		{
			StartCoroutine("WarningBeepSoundCoroutine");
		}
	}

	public void PlayHelicopterSound()
	{
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
		{
			meAudioController.instance.PlaySFXAudio(audioSource, helicopterSoundClip, true);
		}
	}

	public void PlayMissileTravelingSound()
	{
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
		{
			meAudioController.instance.PlaySFXAudio(audioSource, missileTravelingClip, false);
		}
	}

	public void PlayMissileBlastSound()
	{
		if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
		{
			meAudioController.instance.PlaySFXAudio(audioSource, missileBlastClip, false);
		}
	}

	public void StopAdudioPlay()
	{
		audioSource.Stop();
		StopCoroutine("WarningBeepSoundCoroutine");		
	}	

	/// <summary>
	/// Waits 0.1 s, then tries a beep every 0.4 s until it is stopped. While the game is not InGame
	/// it keeps looping but stays silent, so beeping resumes when play returns to InGame.
	/// </summary>
	IEnumerator WarningBeepSoundCoroutine()
	{
		yield return new WaitForSeconds(0.1f);

		while (true)
		{
			if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
			{
				meAudioController.instance.PlaySFXAudio(audioSource, warnigBeepClip, false);
				Debug.Log("Warning Music Playing.");
			}

			yield return new WaitForSeconds(0.4f);
		}
	}
}
