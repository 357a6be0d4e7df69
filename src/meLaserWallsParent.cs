/*
 * Plays the laser wall sound while either of two walls is seen by the camera, and stops it once
 * neither is. Start caches the AudioSource. OnEnable begins a repeating visibility check that
 * starts the sound once and then tracks it with a flag.
 */
using UnityEngine;

public class meLaserWallsParent : MonoBehaviour
{
    AudioSource adSource;
    [SerializeField]
    AudioClip laserWallClip;

    [SerializeField]
    VisibleOrNot leftWallVisible;
    [SerializeField]
    VisibleOrNot rightWallVisible;

    bool isLaserSoundPlaying;
    
    private void OnEnable()
    {
        isLaserSoundPlaying = false;
        // The first check comes two seconds after enabling, then every two seconds. Resetting the
        // flag lets a re-enabled object start the sound again.
        InvokeRepeating("CheckIfVisibleToTheCamera", 2f, 2f);
    }
    private void Start()
    {
        adSource = GetComponent<AudioSource>();
    }
    public void PlayLaserWallSound()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, laserWallClip, true, 1f);
        }
    }
    void CheckIfVisibleToTheCamera()
    {
        if (!isLaserSoundPlaying)
        {
            if (leftWallVisible.isVisibleByCamera || rightWallVisible.isVisibleByCamera)
            {
                PlayLaserWallSound();
                isLaserSoundPlaying = true;
            }
        }
        // The sound is stopped only when both walls are out of view, so one visible wall is enough
        // to keep it going.
        if (!leftWallVisible.isVisibleByCamera && !rightWallVisible.isVisibleByCamera)
        {
            adSource.Stop();
            isLaserSoundPlaying = false;
        }
    }
}
