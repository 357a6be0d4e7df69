/*
 * Plays the cheers clip through this object's AudioSource via the shared audio controller, but
 * only while the game state is InGame.
 */
using UnityEngine;

public class meHostageAudioController : MonoBehaviour
{
    AudioSource audioSource;

    [SerializeField]
    AudioClip cheersClip;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayCheersClip()
    {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame)
        {
            meAudioController.instance.PlaySFXAudio(audioSource, cheersClip, false,1f);
        }
    }
}
