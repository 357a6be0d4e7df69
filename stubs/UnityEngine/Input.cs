// Stand-in for UnityEngine.Input (Unity is not available here): keys, mouse, touches, acceleration and orientation come
// only from what the host or a test presses; nothing by default.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Space = 32
    }

    /// <summary>
    /// Began is 0 and Ended is 1 here. In Unity, Moved and Stationary come between them and
    /// Canceled comes after, so Ended is 3 there, and numeric casts differ.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Ended
    }

    /// <summary>
    /// These values are renumbered because PortraitUpsideDown and FaceDown are absent.
    /// LandscapeLeft is 2 here but 3 in Unity, so casts to or from int differ.
    /// </summary>
    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        LandscapeLeft,
        LandscapeRight,
        FaceUp
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<int> mouseDown = new HashSet<int>();
        private static readonly HashSet<int> mouseUp = new HashSet<int>();
        private static readonly List<Touch> touches = new List<Touch>();

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition { get; set; }

        public static Vector3 acceleration { get; set; }

        public static DeviceOrientation deviceOrientation { get; set; }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseDown.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return mouseUp.Contains(button);
        }

        // ---- the stand-in's own: what the host or a test presses, seen during the next frame ----

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void PressMouse(int button, Vector3 position)
        {
            mousePosition = position;
            mouseDown.Add(button);
        }

        public static void ReleaseMouse(int button, Vector3 position)
        {
            mousePosition = position;
            mouseUp.Add(button);
        }

        public static void AddTouch(Touch touch)
        {
            touches.Add(touch);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown.Clear();
            mouseUp.Clear();
            touches.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            multiTouchEnabled = true;
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
            deviceOrientation = DeviceOrientation.Unknown;
        }
    }
}
