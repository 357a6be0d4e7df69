using UnityEngine;

/// <summary>
/// Raises OnOrientationChange when the device turns; UIBGScale resizes the background on it.
/// </summary>
public class DeviceChange : MonoBehaviour
{
    public delegate void OrientationChange(DeviceOrientation orientation);

    public static event OrientationChange OnOrientationChange;

    private DeviceOrientation lastOrientation;

    void Awake()
    {
        lastOrientation = Input.deviceOrientation;
    }

    void Update()
    {
        if (Input.deviceOrientation != lastOrientation)
        {
            lastOrientation = Input.deviceOrientation;
            if (OnOrientationChange != null)
                OnOrientationChange(lastOrientation);
        }
    }
}
