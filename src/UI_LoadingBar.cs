/*
 * Shows a random tip from tipsText and fills progressBar linearly over fillUpTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_LoadingBar : MonoBehaviour
{
    public Text loadingText;
    public Image progressBar;
    public List<string> tipsText = new List<string>();
    public float fillUpTime = 5f;
    private float time;

    private void Start()
    {
        // tipsText must not be empty. The integer Random.Range excludes its upper bound, so every
        // index stays valid.
        this.loadingText.text = this.tipsText[Random.Range(0, this.tipsText.Count)].ToString();
    }

    private void LateUpdate()
    {
        this.time += Time.deltaTime;
        this.progressBar.fillAmount = this.time / this.fillUpTime;
    }
}
