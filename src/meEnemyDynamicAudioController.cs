/*
 * Plays this enemy's angry and death clips through the shared audio controller on the AudioSource
 * cached in Start, but only while the game manager reports the InGame state; otherwise each call
 * does nothing.
 */
using UnityEngine;

public class meEnemyDynamicAudioController : MonoBehaviour
{
    AudioSource adSource;

    [SerializeField]
    AudioClip angryClip;

    [SerializeField]
    AudioClip deathClip;

    void Start()
    {
        adSource = GetComponent<AudioSource>();
    }

    public void PlayAngrySound()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, angryClip, false, 1f);
        }
    }

    public void PlayDeathSound()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, deathClip, false, 1f);
        }
    }
}
