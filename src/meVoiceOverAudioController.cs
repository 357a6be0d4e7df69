/*
 * Plays voice-over clips through meAudioController on this object's AudioSource. Mission report
 * and next building play at once, while roger that is delayed.
 */
using UnityEngine;

public class meVoiceOverAudioController : MonoBehaviour
{
    private AudioSource adSource;

    [SerializeField]
    private AudioClip rogetThatClip;
    [SerializeField]
    private AudioClip missionReportClip;
    [SerializeField]
    private AudioClip nextBuildingClip;

    void Start()
    {
        adSource = GetComponent<AudioSource>();
    }

    public void PlayRogerThatSound()
    {
        // Invoke finds the method by its name string, so renaming RogerThatSound silently stops
        // this clip, which plays 0.25 seconds later.
        Invoke("RogerThatSound", 0.25f);
    }

    public void PlayMissionReportSound()
    {
        meAudioController.instance.PlaySFXAudio(adSource, missionReportClip, false, 1f);
    }

    public void PlaySecureNextBuildingSound()
    {
        meAudioController.instance.PlaySFXAudio(adSource, nextBuildingClip, false, 1f);
    }

    void RogerThatSound()
    {
        meAudioController.instance.PlaySFXAudio(adSource, rogetThatClip, false, 1f);
    }
}
