using UnityEngine;

/// <summary>
/// Holds no behaviour; it only tags an object.
/// </summary>
public class meFloorBase : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }
}
