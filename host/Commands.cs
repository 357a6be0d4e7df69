using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The host's commands, one a line: wait SECONDS, key NAME, click Type.Method [ARG], tap, press X Y, release X Y,
    /// swipe X1 Y1 X2 Y2, tilt X, orientation NAME, type PATH TEXT, focus BOOL, pause BOOL, internet on|off,
    /// touch Type Other [Message], gui LABEL, print Type.field[.field…], quit.
    /// </summary>
    public static class Commands
    {
        public static string Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return null;
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "wait":
                        Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                        return null;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                        Engine.Step();
                        return null;
                    case "click":
                        Click(rest);
                        return null;
                    case "touch":
                        string[] pair = rest.Split(' ');
                        Touch(Find(pair[0]), Find(pair[1]), pair.Length > 2 ? pair[2] : "OnTriggerEnter2D");
                        return null;
                    case "focus":
                    case "pause":
                        Engine.Broadcast(words[0] == "focus" ? "OnApplicationFocus" : "OnApplicationPause", bool.Parse(rest));
                        return null;
                    case "internet":
                        Application.internetReachability = rest == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                        return null;
                    case "tap":
                        UI_PlayerTapJumpControl screen = (UI_PlayerTapJumpControl)Scene.FindComponent(typeof(UI_PlayerTapJumpControl));
                        if (screen != null && screen.gameObject.activeInHierarchy)
                        {
                            screen.OnPointerDown(new PointerEventData());
                            screen.OnPointerUp(new PointerEventData());
                        }
                        return null;
                    case "press":
                    case "release":
                        float[] at = Numbers(rest);
                        if (words[0] == "press")
                            Input.PressMouse(0, new Vector3(at[0], at[1]));
                        else
                            Input.ReleaseMouse(0, new Vector3(at[0], at[1]));
                        Engine.Step();
                        return null;
                    case "swipe":
                        float[] ends = Numbers(rest);
                        Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(ends[0], ends[1]) });
                        Engine.Step();
                        Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = new Vector2(ends[2], ends[3]) });
                        Engine.Step();
                        return null;
                    case "tilt":
                        Input.acceleration = new Vector3(Numbers(rest)[0], 0, 0);
                        return null;
                    case "orientation":
                        Input.deviceOrientation = (DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), rest);
                        if (rest.StartsWith("Landscape") ? Screen.width < Screen.height : rest == "Portrait" && Screen.width > Screen.height)
                            Screen.SetResolution(Screen.height, Screen.width);    // the screen turns with the device
                        return null;
                    case "type":
                        string[] field = rest.Split(' ', 2);
                        ((InputField)Resolve(field[0])).Type(field.Length > 1 ? field[1] : "");
                        return null;
                    case "gui":
                        GUI.Click(rest);
                        Engine.Step();
                        return null;
                    case "print":
                        return rest + " = " + Format(Resolve(rest));
                    case "quit":
                        return null;
                }
                return "unknown command: " + words[0];
            }
            catch (Exception e)
            {
                return "error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }

        /// <summary>Presses a scene button: Type.Method [ARG], or PATH.Method [ARG] with a path as print takes, to one of
        /// several components of a type. Only a method (and argument) that SceneList.Buttons wires to a button of that
        /// component is called, then the button sound that the editor wires on every button; anything else is refused and
        /// nothing changes.</summary>
        public static void Click(string call)
        {
            string[] words = call.Split(' ', 2);
            int dot = words[0].LastIndexOf('.');
            Component target = Find(words[0].Substring(0, dot));
            string pressed = words[0].Substring(dot + 1) + (words.Length > 1 ? " " + words[1].Trim() : "");
            if (!SceneList.Buttons.TryGetValue(target.GetType(), out string buttons) || Array.IndexOf(buttons.Split(", "), pressed) < 0)
                throw new InvalidOperationException("click refused, no button of the scene calls " + call
                    + (buttons != null ? " (" + target.GetType().Name + "'s buttons: " + buttons + ")" : ""));
            MethodInfo m = Array.Find(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public),
                x => x.Name == words[0].Substring(dot + 1) && x.GetParameters().Length == (words.Length > 1 ? 1 : 0));
            if (m == null)
                throw new MissingMethodException(call);
            object[] args = null;
            if (words.Length > 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                args = new object[] { pt.IsEnum ? Enum.Parse(pt, words[1]) : Convert.ChangeType(words[1], pt, CultureInfo.InvariantCulture) };
            }
            m.Invoke(target, args);
            UIRoot.root.uiAudioController.PlayButtonPressSound();    // wired on every button, after its own call
        }

        private static float[] Numbers(string words)
        {
            return Array.ConvertAll(words.Split(' ', StringSplitOptions.RemoveEmptyEntries), w => float.Parse(w, CultureInfo.InvariantCulture));
        }

        /// <summary>Sends Type the contact message (OnTriggerEnter2D …, OnCollisionEnter2D …) with the collider of the Other
        /// object, as the physics would.</summary>
        public static void Touch(Component target, Component other, string message = "OnTriggerEnter2D")
        {
            Collider2D collider = other.GetComponent<Collider2D>();
            Engine.SendMessage(target.gameObject, message, message.StartsWith("OnCollision") ? new Collision2D(collider) : collider);
        }

        // A type's scene component, or with a dot the component a path (as print takes) leads to.
        private static Component Find(string name)
        {
            return name.Contains('.') ? (Component)Resolve(name) : Scene.FindComponent(FindType(name));
        }

        public static Type FindType(string name)
        {
            Type t = typeof(meGameManager).Assembly.GetType(name) ?? typeof(UnityEngine.Object).Assembly.GetType("UnityEngine." + name);
            if (t == null)
                throw new ArgumentException("no type " + name);
            return t;
        }

        /// <summary>Type.field.field…: the scene's component of that type, then fields or properties at any access.</summary>
        public static object Resolve(string path)
        {
            return Resolve(Scene.FindComponent(FindType(path.Split('.')[0])), path);
        }

        /// <summary>The same path, from the given object of its first type.</summary>
        public static object Resolve(object value, string path)
        {
            string[] parts = path.Split('.');
            for (int i = 1; i < parts.Length; i++)
            {
                if (value == null)
                    throw new NullReferenceException(string.Join(".", parts, 0, i) + " is null");
                value = Member(value, parts[i]);
            }
            return value;
        }

        private static object Member(object value, string name)
        {
            if (int.TryParse(name, out int index) && value is IList list)
                return list[index];
            for (Type t = value.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(name, all);
                if (f != null)
                    return f.GetValue(value);
                PropertyInfo p = t.GetProperty(name, all);
                if (p != null && p.GetIndexParameters().Length == 0)
                    return p.GetValue(value);
            }
            throw new MissingMemberException(value.GetType().Name, name);
        }

        public static string Format(object value)
        {
            if (value is UnityEngine.Object o && o == null)
                return "null";
            if (value == null)
                return "null";
            if (value is string s)
                return s;
            if (value is IEnumerable items && !(value is UnityEngine.Object))
            {
                StringBuilder sb = new StringBuilder("[");
                foreach (object item in items)
                    sb.Append(sb.Length > 1 ? ", " : "").Append(Format(item));
                return sb.Append(']').ToString();
            }
            if (value is float f)
                return f.ToString(CultureInfo.InvariantCulture);
            return value.ToString();
        }
    }
}
