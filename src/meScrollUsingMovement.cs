/*
 * Moves the object every frame at scrollSpeed / 10 units per second along each axis it uses, in
 * one of eight directions set by scrollType, or not at all for none. Translate defaults to the
 * object's local space, so a rotated object scrolls along its own axes.
 */
using UnityEngine;

public class meScrollUsingMovement : MonoBehaviour
{
    public enum ScrollType
    {
        none,
        horizontalLeft,
        horizontalRight,
        verticalUp,
        verticalDown,
        horizontalLeftVerticalUp,
        horizontalLeftVerticalDown,
        horizontalRightVerticalUp,
        horizontalRightVerticalDown
    }

    /// <summary>
    /// Public, so other scripts can change or stop the direction at run time; the next frame uses
    /// the new value.
    /// </summary>
    public ScrollType scrollType;

    [SerializeField]
    private float scrollSpeed = 1f;

    private void Update()
    {
        Scroll();
    }

    /// <summary>
    /// Scroll according to the scrool type/
    /// </summary>
    private void Scroll()
    {
        if (scrollType == ScrollType.none)
        {
            return;
        }

        switch (scrollType)
        {
            case ScrollType.horizontalLeft:
                // At scrollSpeed 1 this is 0.1 units per second, independent of frame rate.
                transform.Translate(-Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.horizontalRight:
                transform.Translate(Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.verticalUp:
                transform.Translate(Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.verticalDown:
                transform.Translate(-Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            // Diagonals apply two full-speed moves, so at scrollSpeed 1 the object covers about
            // 0.141 units per second, not 0.1.
            case ScrollType.horizontalLeftVerticalUp:
                transform.Translate(-Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                transform.Translate(Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.horizontalLeftVerticalDown:
                transform.Translate(-Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                transform.Translate(-Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.horizontalRightVerticalUp:
                transform.Translate(Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                transform.Translate(Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            case ScrollType.horizontalRightVerticalDown:
                transform.Translate(Vector3.right * Time.deltaTime * scrollSpeed / 10f);
                transform.Translate(-Vector3.up * Time.deltaTime * scrollSpeed / 10f);
                break;

            // Values outside the enum fall through here and leave the object still.
            default:
                break;
        }
    }
}
