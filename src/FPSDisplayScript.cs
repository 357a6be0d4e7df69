/*
 * Draws the frame time and frame rate in the top-left corner with IMGUI, using a smoothed average
 * of the frame time.
 */
using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
    // First we set the variable deltaTime to zero.
    private float deltaTime = 0.0f;
    void Update()
    {
        // Exponential moving average with weight 0.1. For example, an average of 0.020 and a frame
        // of 0.030 gives 0.021. Because it starts at zero, the first readings run high: one 0.016
        // s frame gives 0.0016, or 625 fps.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

    }
    // OnGUI is a IMGUI render area
    
    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();
        Rect rect = new Rect(0, 15, w, h * 2 / 100); // Create a rectangle with set w and h.
        style.alignment = TextAnchor.UpperLeft;
        // Both sizes scale with screen height using integer division. At 1080 pixels the font is
        // 43 and the rect is 21 high.
        style.fontSize = h * 4 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms - {1:0.} fps ", msec, fps);
        GUI.Label(rect, text, style);
    }

}
