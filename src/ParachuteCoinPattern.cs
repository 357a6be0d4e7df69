using UnityEngine;

/// <summary>
/// Has empty lifecycle methods and no behaviour of its own.
/// </summary>
public class ParachuteCoinPattern : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
