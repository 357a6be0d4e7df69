/*
 * Shows a placeholder ad with a two-step countdown. The text shows 1 and then 0, one second apart.
 * The radial fill restarts from empty at each step, and the close button appears one second after
 * the last step. OnEnable resets everything, so the sequence runs again each time the object is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class meDummyAd : MonoBehaviour {

[SerializeField] private Image timerImage;

[SerializeField] private Text timerText;
private float timerImageFillValue;
private int timerTextValue;

[SerializeField] private Button closeAdButton;

private void OnEnable()
{
timerImageFillValue = 0f;
timerImage.fillAmount = timerImageFillValue;

timerTextValue = 2;
timerText.text = timerTextValue.ToString();

closeAdButton.gameObject.SetActive(false);

StartCoroutine("DecreaseTimerValue");
}

private void Update()
{
	if(timerImageFillValue<1f)
{
    // The fill grows by deltaTime, so it goes from empty to full in about one second, matching
    // each countdown step.
    timerImageFillValue += Time.deltaTime;
    timerImage.fillAmount = timerImageFillValue;
}
}

private IEnumerator DecreaseTimerValue()
{
// The first pass runs inside StartCoroutine, so in the same frame the 2 set in OnEnable is
// replaced by 1.
for(int i=2; i>0; i--)
{
    timerTextValue--;
    timerText.text = timerTextValue.ToString();

    timerImageFillValue = 0f;
    yield return new WaitForSeconds(1f);
}

closeAdButton.gameObject.SetActive(true);
}
}
