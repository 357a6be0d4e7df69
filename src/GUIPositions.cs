/*
 * Runs in edit mode too, drawing a box with the object's position that each button click moves one
 * fifth of the screen width right.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIPositions : MonoBehaviour {

    int rightIndex = 0;
    
    int xPOs;

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, Screen.height - 50, 50, 50), "-->"))
        {
            rightIndex++;
            // The offset is only recomputed on a click: three clicks on a 1000-pixel-wide screen
            // give 3 * 1000 / 5 = 600.
            xPOs = rightIndex * Screen.width/5;
        }
        GUI.Box(new Rect(10 + xPOs, 10, Screen.width/5, Screen.height/5), "" + transform.position);
    }
}
