/*
 * Each frame sets all three axes to the same PingPong value, so the object slides along the
 * diagonal between (0,0,0) and (3,3,3).
 */
using UnityEngine;

public class SimpleBounce : MonoBehaviour
{
    #region DECLARING VARIABLE
    public Transform targetPos;
    public Transform startPos;
    bool towards = true;
    public float speed = 0.1f;
    #endregion
    #region Start
    void Start()
    {

    }
    #endregion
    #region Updates
    void Update()
    {
        // Time.time times 5 moves five units per second, so one trip out and back takes 1.2
        // seconds.
        transform.position = new Vector3(Mathf.PingPong(Time.time * 5, 3), Mathf.PingPong(Time.time * 5, 3), Mathf.PingPong(Time.time * 5, 3));
    }
    #endregion
}
