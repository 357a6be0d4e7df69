/*
 * Plays breakable-block sounds through the shared meAudioController, using this component's
 * AudioSource and clips from breakablesClips. Each method plays only while the game manager's
 * state is InGame and does nothing in any other state. PlayUnbreakableYamrajHelmetSound plays the
 * same clip as PlayUnbreakableSound.
 */
using UnityEngine;

public class meFloorBreakableAudioController : MonoBehaviour {

    // Audio Manipulation:
    private meBreakablesBaseParent breakablesParent;
    private AudioSource adSource;



    // DEFINITION:

    // Use this for initialization
    void Start() {
    }




    // FUNCTIONS:

    public void PlayOneHitSound() {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
            meAudioController.instance.PlaySFXAudio(adSource, meAudioController.instance.breakablesClips.oneHitAudioClip, false, 1);
        }
    }

    public void PlayTwoHitSound() {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
            meAudioController.instance.PlaySFXAudio(adSource, meAudioController.instance.breakablesClips.twoHitAudioClip, false, 1);
        }
    }

    public void PlayUnbreakableSound() {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
            meAudioController.instance.PlaySFXAudio(adSource, meAudioController.instance.breakablesClips.unbreakaleAudioClip, false, 1);
        }
    }

    public void PlayUnbreakableYamrajHelmetSound() {
        if (meGameManager.instance.gameState == meGameManager.GameState.InGame) {
            meAudioController.instance.PlaySFXAudio(adSource, meAudioController.instance.breakablesClips.unbreakaleAudioClip, false, 1);
        }
    }
}
