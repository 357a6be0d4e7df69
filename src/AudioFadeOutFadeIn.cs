/*
 * Cross-fades music on one AudioSource. StartFading records the source and the next clip, and
 * Update then runs FadeOut and FadeIn every frame while startFading is set. FadeOut lowers the
 * shared volume field to zero. FadeIn then swaps in the new clip and raises volume back to one
 * with looping on. Each phase changes volume by fadeSpeed/10 per second, so with fadeSpeed 1 each
 * phase takes roughly 9.5 seconds.
 */
using UnityEngine;

public class AudioFadeOutFadeIn : MonoBehaviour
{
    private AudioSource adSource;
    private AudioClip fadeToAudioClip;
    private bool startFading;
    private bool fadeOut;
    private bool fadeIn;

    [SerializeField]
    private float fadeSpeed = 1f;
    /// <summary>
    /// Both phases share this value. A finished fade leaves it at 1 again, ready for the next
    /// StartFading.
    /// </summary>
    private float volume = 1f;

    void Start()
    {
        adSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (startFading)
        {
            FadeOut();
            FadeIn();
        }
    }

    public void StartFading(AudioSource _audioSource, AudioClip _fadeToAudioClip)
    {
        if (meGameManager.instance.musicEnable)
        {
            adSource = _audioSource;
            fadeToAudioClip = _fadeToAudioClip;
            startFading = true;
            fadeOut = true;
        }
    }

    void FadeOut()
    {
        if (fadeOut && volume >= 0f)
        {
            volume -= Time.deltaTime * fadeSpeed / 10f;
            SetAudioSourceVolume(volume);

            if (meGameManager.instance.musicEnable && !adSource.isPlaying)
            {
                adSource.Play();
            }

            // The phase ends at 0.05 rather than exactly 0. At fadeSpeed 1 and 60 fps each step is
            // about 0.0017, so the switch comes after about 570 frames.
            if (volume < 0.05f)
            {
                volume = 0f;
                fadeIn = true;
                fadeOut = false;
            }
        }
    }

    void FadeIn()
    {
        if (fadeIn)
        {
            adSource.clip = fadeToAudioClip;

            if (volume <= 1f)
            {
                volume += Time.deltaTime * fadeSpeed / 10f;
                SetAudioSourceVolume(volume);

                if (meGameManager.instance.musicEnable && !adSource.isPlaying)
                {
                    adSource.Play();
                    adSource.loop = true;
                }

                if (volume > 0.95f)
                {
                    volume = 1f;
                    startFading = false;
                    fadeIn = false;
                }
            }
        }
    }

    void SetAudioSourceVolume(float _volume)
    {
        adSource.volume = _volume;
    }
}
