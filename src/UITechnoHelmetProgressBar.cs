/*
 * Drives the stealth meter. Each frame the fill drains while stealth is active and refills
 * otherwise, and the image shows it. Once a second it ends stealth when the meter is nearly empty,
 * or else copies the drain flag into player.stealthMode. ActivateStealthMode starts the drain.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITechnoHelmetProgressBar : MonoBehaviour
{
    [SerializeField]
    private mePlayer player;
    [SerializeField]
    private Image foreGroundImage;
    [SerializeField]
    private bool decreaseFillValue;
    [SerializeField]
    private float fillSpeed = 1f;
    [SerializeField]
    private float currentFillAmount = 1f;

    private void OnEnable()
    {
        this.CancelInvoke("CheckWhenToToggleFill_byUpdate");
        // Cancelling first keeps a single repeating check per enable. The first check runs after
        // 0.1 s, then every second.
        this.InvokeRepeating("CheckWhenToToggleFill_byUpdate", 0.1f, 1f);
    }

    private void OnDisable()
    {
        this.CancelInvoke("CheckWhenToToggleFill_byUpdate");
    }

    private void Update()
    {
        this.ControllFillAmount_byUpdate();
        this.SetImageFillAmount_byUpdate(this.currentFillAmount);
    }

    private void ControllFillAmount_byUpdate()
    {
        // The rate is fillSpeed/20 per second: with fillSpeed 1, a full bar takes 20 s to drain.
        // There is no clamp, so one frame can step slightly past 0 or 1.
        if (this.decreaseFillValue && this.currentFillAmount > 0.0)
            this.currentFillAmount -= Time.deltaTime * this.fillSpeed / 20f;
        else if (!this.decreaseFillValue && this.currentFillAmount < 1.0)
            this.currentFillAmount += Time.deltaTime * this.fillSpeed / 20f;
    }

    public void ActivateStealthMode()
    {
        // Stealth starts only with more than 0.1 fill, stealth not already on, and the player
        // running.
        if (this.currentFillAmount <= 0.1f || this.player.stealthMode || this.player.playerState != mePlayer.PlayerState.running)
            return;
        this.decreaseFillValue = true;
        this.player.StartStealthMode_mePlayer();
    }

    private void CheckWhenToToggleFill_byUpdate()
    {
        if (this.player.playerState == mePlayer.PlayerState.died)
            return;
        // Below 0.02 the fill snaps to 0, stealth pauses and refilling begins.
        if (this.currentFillAmount < 0.02)
        {
            this.player.PauseStealthMode();
            this.currentFillAmount = 0.0f;
            this.decreaseFillValue = false;
        }
        else
            this.player.stealthMode = this.decreaseFillValue;
    }

    private void SetImageFillAmount_byUpdate(float _fillAmount)
    {
        this.foreGroundImage.fillAmount = _fillAmount;
    }
}
