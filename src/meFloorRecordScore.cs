/*
 * Shows the high-score record on the floor that marks it. meFloor writes the number through
 * SetScoreText. PlayConfettiVFX fires confetti from the left and right anchor points, slows time
 * briefly through the game manager, and plays the attached AudioSource when sound is enabled. The
 * AudioSource is fetched in Start, before any sound can play.
 */
using UnityEngine;
using UnityEngine.UI;

public class meFloorRecordScore : MonoBehaviour {

    // Audio Manipulation:
    private AudioSource adSource;

    // Public Properties:
    [SerializeField]
    private Text recordScoreText;

    [SerializeField]
    private Transform leftPos, rightPos;

    // Use this for initialization
    void Start() {
        adSource = GetComponent<AudioSource>();
    }

    public void SetScoreText(int _scoreToSet) {
        recordScoreText.text = _scoreToSet.ToString();
    }
    
    public void PlayConfettiVFX() {
        meVFX_Controller.PlayEffects("CS_VFX_ConffetiLeftFire", leftPos.position);
        meVFX_Controller.PlayEffects("CS_VFX_ConffetiRightFire", rightPos.position);

        meGameManager.instance.SlowTime(0.25f, 0.25f);

        PlayConfettiSound();
    }

    private void PlayConfettiSound() {
        if (meGameManager.instance.soundEnable) {
            adSource.Play();
        }
    }
}
