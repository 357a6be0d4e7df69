/*
 * Plays the static enemy's shot and death clips through the shared audio controller, but only
 * while the enemy is seen by the camera and the game is in the InGame state.
 */
using UnityEngine;

public class meStaticEnemyAudioController : MonoBehaviour
{
    AudioSource audioSource;

    [SerializeField]
    AudioClip bulletShootClip;

    [SerializeField]
    AudioClip deathClip;

    VisibleOrNot visibleOrNot;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // Both references are cached in Start, so neither play method can be used before Start has
        // run.
        visibleOrNot = GetComponentInChildren<VisibleOrNot>();
    }

    public void PlayBulletShootSound()
    {
        if(visibleOrNot.isVisibleByCamera && meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(audioSource, bulletShootClip, false, 1f);
        }
    }

    public void PlayDeathSound()
    {
        if (visibleOrNot.isVisibleByCamera && meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(audioSource, deathClip, false, 1f);
        }
    }

}
