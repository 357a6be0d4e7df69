/*
 * Each enable starts a timer that deactivates the object after the configured seconds; disabling
 * stops the timer, so the next enable restarts the full delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeactivateAfterFewSecs : MonoBehaviour
{
    [SerializeField]
    private float deactivateAfterThisMuchSecs = 1f;

    private void OnEnable()
    {
        StartCoroutine("DeactivateCoroutine");
    }
    private void OnDisable()
    {
        StopCoroutine("DeactivateCoroutine");
    }
    void Update()
    {

    }
    IEnumerator DeactivateCoroutine()
    {
        yield return new WaitForSeconds(deactivateAfterThisMuchSecs);
        gameObject.SetActive(false);
        yield return null;
    }
}
