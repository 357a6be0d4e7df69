/*
 * Destroys its GameObject a configured number of seconds after it is enabled; disabling earlier
 * stops the coroutine by name, so the timer starts over on the next enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfterFewSecs : MonoBehaviour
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
        Destroy(gameObject);
        yield return null;
    }
}
