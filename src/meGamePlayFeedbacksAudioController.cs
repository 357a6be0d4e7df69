/*
 * Plays the angry and death feedback clips through the shared meAudioController, using the
 * AudioSource on this GameObject that Start caches.
 */
using UnityEngine;

public class meGamePlayFeedbacksAudioController : MonoBehaviour
{
    private AudioSource adSource;

    [SerializeField]
    private AudioClip angryClip;
    [SerializeField]
    private AudioClip deathClip;

    void Start()
    {
        adSource = GetComponent<AudioSource>();
    }

    public void PlayAngrySound()
    {
        meAudioController.instance.PlaySFXAudio(adSource, angryClip, false, 1f);
    }

    public void PlayDeathSound()
    {
        meAudioController.instance.PlaySFXAudio(adSource, deathClip, false, 1f);
    }
}
