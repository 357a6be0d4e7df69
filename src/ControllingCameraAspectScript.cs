/*
 * Letterboxes or pillarboxes the camera viewport once at start, so the rendered area keeps a
 * width-to-height ratio of 0.5625 and stays centred in the window.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour
{
    void Start()
    {
        float targetAspect = 0.5625f;
        float windowAspect = (float)Screen.width / (float)Screen.height;
        float scaleHeight = windowAspect / targetAspect;

        Camera cam = GetComponent<Camera>();

        // For example, 1080x2400 gives 0.45/0.5625 = 0.8, so height is 0.8 and y is 0.1. A
        // 1536x2048 window takes the other branch with scaleWidth 0.75 and x 0.125.
        if (scaleHeight < 1f)
        {
            Rect rect = cam.rect;
            rect.width = 1f;
            rect.height = scaleHeight;
            rect.x = 0f;
            rect.y = (1f - scaleHeight) / 2f;
            cam.rect = rect;
        }
        else
        {
            float scaleWidth = 1f / scaleHeight;
            Rect rect = cam.rect;
            rect.width = scaleWidth;
            rect.height = 1f;
            rect.x = (1f - scaleWidth) / 2f;
            rect.y = 0f;
            cam.rect = rect;
        }
    }
}
