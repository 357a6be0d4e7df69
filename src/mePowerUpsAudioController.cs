/*
 * Plays a pickup sound for each power-up through the shared meAudioController, using the
 * AudioSource on this GameObject that Start caches. Every method checks meGameManager's gameState
 * first and stays silent unless it is InGame. Pickups that fire in any other state make no sound.
 */
using UnityEngine;

public class mePowerUpsAudioController : MonoBehaviour
{
    /// <summary>
    /// This is null until Start runs, so a call before then passes a null source to PlaySFXAudio.
    /// </summary>
    private AudioSource adSource;

    [SerializeField]
    private AudioClip bulletProofCollectedClip;
    [SerializeField]
    private AudioClip magnetCollectedClip;
    [SerializeField]
    private AudioClip coinDoublerCollectedClip;
    [SerializeField]
    private AudioClip extraLifeCollectedClip;
    [SerializeField]
    private AudioClip mysteryBoxCollectedClip;

    void Start()
    {
        adSource = GetComponent<AudioSource>();
    }

    public void PlayBulletProofCollected()
    {
        // Each method below repeats this InGame check. A new power-up sound needs the same check
        // to behave the same way.
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, bulletProofCollectedClip, false, 1f);
        }
    }

    public void PlayJetPackCollected()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, bulletProofCollectedClip, false, 1f);
        }
    }

    public void PlayMagnetCollected()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, magnetCollectedClip, false, 1f);
        }
    }

    public void PlayCoinDoublerCollected()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, coinDoublerCollectedClip, false, 1f);
        }
    }

    public void PlayExtraLifeCollected()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, extraLifeCollectedClip, false, 1f);
        }
    }

    public void PlayMysteryBoxCollected()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(adSource, mysteryBoxCollectedClip, false, 1f);
        }
    }
}
