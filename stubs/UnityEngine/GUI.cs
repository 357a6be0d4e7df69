// Stand-in for Unity's immediate-mode GUI and Gizmos (Unity is not available here): nothing is drawn; a button answers true
// once in the OnGUI pass after the host or a test clicked its label.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }
    }

    public static class GUI
    {
        private static readonly HashSet<string> clicked = new HashSet<string>();
        private static readonly List<string> shown = new List<string>();

        /// <summary>The stand-in's own: the texts the last OnGUI pass showed in boxes and labels.</summary>
        public static readonly List<string> Shown = new List<string>();

        /// <summary>The stand-in's own: clicks the button with this label in the next OnGUI pass.</summary>
        public static void Click(string label)
        {
            clicked.Add(label);
        }

        public static bool Button(Rect position, string text)
        {
            return clicked.Remove(text);
        }

        public static void Box(Rect position, string text)
        {
            shown.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            shown.Add(text);
        }

        internal static void EndFrame()
        {
            clicked.Clear();
            Shown.Clear();
            Shown.AddRange(shown);
            shown.Clear();
        }

        internal static void Reset()
        {
            clicked.Clear();
            shown.Clear();
            Shown.Clear();
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
