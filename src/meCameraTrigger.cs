/*
 * When a player enters, this trigger pushes its configured movement state and zoom state to the
 * camera controller. Each setter runs only if the controller's current value differs. If no
 * controller is assigned in the Inspector, Start falls back to the shared instance.
 */
using UnityEngine;

public class meCameraTrigger : MonoBehaviour {

[SerializeField] private meCameraController _cameraController;
[SerializeField] private MovementState _movement;
[SerializeField] private meCameraController.ZoomState _zoom;
private BoxCollider2D _boxCollider2D;

private bool mOnce;

#region MonoBehaviour Functions
// Use this for initialization
private void Start () {
    mOnce = false;
    _boxCollider2D = GetComponent<BoxCollider2D>();
    if (_cameraController == null) {
        _cameraController = meCameraController.Instance;
    }
}

#endregion

private void OnTriggerEnter2D(Collider2D collider2D_) {
    mePlayer player = collider2D_.gameObject.GetComponent<mePlayer>();
    if (player != null && _cameraController != null) {
        // Checking the current state first means a state that is already active is not applied
        // again.
        if (_movement != _cameraController.GetMovementState()) {
            _cameraController.SetMovementState(_movement);
        }
        if (_zoom != _cameraController.GetZoomState()) {
            _cameraController.SetZoomState(_zoom);
        }
    }
}

public void Reset() {
    mOnce = false;
}
}
