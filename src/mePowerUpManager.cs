using UnityEngine;

/// <summary>
/// Only holds a static instance slot. Nothing assigns it.
/// </summary>
public class mePowerUpManager : MonoBehaviour
{
    public static mePowerUpManager _instance = null;

    public static mePowerUpManager Instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
}
