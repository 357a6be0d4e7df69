/*
 * Plays UI sound effects. Each public method passes the AudioSource on this object and one
 * Inspector-assigned clip to meAudioController's PlaySFXAudio, always with the same false and 1.0f
 * arguments.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_AudioController : MonoBehaviour {

  private AudioSource adSource;

  [SerializeField]
  private AudioClip buttonPressClip;
  [SerializeField]
  private AudioClip screenTransitionClip;
  [SerializeField]
  private AudioClip powerUpUpgradeClip;
  [SerializeField]
  private AudioClip powerUpFullyUpgradedClip;
  [SerializeField]
  private AudioClip floorCounterClip;

	// Use this for initialization
	void Start () {
    // adSource is looked up here, so the play methods rely on Start having already run.
    adSource = GetComponent<AudioSource>();
	}

  public void PlayButtonPressSound()
  {
    meAudioController.instance.PlaySFXAudio(adSource, buttonPressClip, false, 1.0f);
  }

  public void PlayScreenTransitionSound()
  {
    meAudioController.instance.PlaySFXAudio(adSource, screenTransitionClip, false, 1.0f);
  }

  public void PlayPowerUpgradeSound()
  {
    meAudioController.instance.PlaySFXAudio(adSource, powerUpUpgradeClip, false, 1.0f);
  }

  public void PlayPowerUpFullyUpgradedSound()
  {
    meAudioController.instance.PlaySFXAudio(adSource, powerUpFullyUpgradedClip, false, 1.0f);
  }

  public void PlayFloorCounterClip()
  {
    meAudioController.instance.PlaySFXAudio(adSource, floorCounterClip, false, 1.0f);
  }
}
