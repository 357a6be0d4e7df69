/// <summary>
/// How the camera follows the player (meCameraController). Stored in scenes by value, so new
/// states go at the end.
/// </summary>
public enum MovementState
{
    Verticle,
    Horizontal,
    Shake,
    VerticleHorizontal,
    Static,
    VerticleWithParachute,
    parachuteLand
}
