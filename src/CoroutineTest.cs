/*
 * Start launches WaitFirst, which starts WaitSecond, stops it after one second, well before its
 * 12-second wait ends, then waits six more seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineTest : MonoBehaviour
{

    private Coroutine waitFirst;
    private Coroutine waitSecond;


    void Start()
    {
        waitFirst = StartCoroutine(WaitFirst());
    }

    IEnumerator WaitFirst()
    {
        waitSecond = StartCoroutine(WaitSecond());
        yield return new WaitForSeconds(1f);
        StopCoroutine(waitSecond);
        yield return new WaitForSeconds(6f);
    }
    IEnumerator WaitSecond()
    {
        yield return new WaitForSeconds(12f);
    }
}
