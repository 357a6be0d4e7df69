// The engine stand-in's own API (not Unity's; Unity is not available here): the scene's objects, the frame loop with its
// messages, coroutines and Invoke, deferred Destroy, scene loading and quitting. The host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> enabledCalled = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static float fixedAccumulator;
        private static int? sceneToLoad;
        private static bool loading;

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        /// <summary>Builds scene number n; set by the host, called by SceneManager.LoadScene.</summary>
        public static Action<int> SceneBuilder;

        public static bool QuitRequested { get; private set; }

        public static bool HasQuit { get; private set; }

        /// <summary>A new process: no objects, time at zero, no input, PlayerPrefs read again from the file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            enabledCalled.Clear();
            coroutines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            fixedAccumulator = 0;
            sceneToLoad = null;
            loading = false;
            QuitRequested = false;
            HasQuit = false;
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Screen.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
            Debug.Lines.Clear();
            Random.InitState(Environment.TickCount);
        }

        /// <summary>Objects made between BeginLoad and EndLoad wake together at EndLoad, as a loaded scene does.</summary>
        public static void BeginLoad()
        {
            loading = true;
        }

        public static void EndLoad()
        {
            loading = false;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && go.activeInHierarchy)
                    Activate(go.transform);
            }
        }

        /// <summary>Takes an object out of the scene: a prefab, which gets no messages and which Instantiate copies in.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.sceneFlag = false;
        }

        public static bool IsPrefab(GameObject go)
        {
            return !go.inScene;
        }

        /// <summary>Adds a component of a type known only at run time, as AddComponent&lt;T&gt; does.</summary>
        public static Component AddComponent(GameObject go, Type type)
        {
            // Adds what the script's RequireComponent names first, as Unity does.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (go.GetComponent<Component>() != null && !go.components.Exists(x => rc.required.IsInstanceOfType(x)))
                    AddComponent(go, rc.required);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            go.Attach(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (!loading && go.activeInHierarchy)
                    Wake(mb);
            }
            return c;
        }

        /// <summary>Gives an object a RectTransform in place of its Transform, as a UI object has.</summary>
        public static RectTransform UseRectTransform(GameObject go)
        {
            if (go.transform is RectTransform rt)
                return rt;
            rt = new RectTransform();
            go.transform.MoveTo(rt);
            go.components[go.components.IndexOf(go.transform)] = rt;
            rt.owner = go;
            go.SetTransform(rt);
            return rt;
        }

        /// <summary>The components on an object, its transform first.</summary>
        public static List<Component> Components(GameObject go)
        {
            return new List<Component>(go.components);
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.inScene)
                    yield return go;
            }
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                    yield return c;
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Track(Component c)
        {
            if (c is MonoBehaviour mb)
                behaviours.Add(mb);
        }

        // ---- activation ----

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (loading || go.destroyed)
                return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive)
                Activate(go.transform);
            else if (!now && wasActive)
                Deactivate(go.transform);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (loading || !(b is MonoBehaviour mb) || mb.destroyed || !mb.owner.activeInHierarchy)
                return;
            if (mb.enabledFlag)
                Wake(mb);
            else if (enabledCalled.Remove(mb))
                Messages.Call(mb, "OnDisable");
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.destroyed && mb.owner.activeInHierarchy && enabledCalled.Add(mb))
                Messages.Call(mb, "OnEnable");
        }

        private static void Activate(Transform t)
        {
            foreach (Component c in t.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && t.gameObject.activeInHierarchy)
                    Wake(mb);
            }
            foreach (Transform child in t.children.ToArray())
            {
                if (child.gameObject.activeFlag && !child.gameObject.destroyed)
                    Activate(child);
            }
        }

        private static void Deactivate(Transform t)
        {
            foreach (Component c in t.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, null);
                    if (enabledCalled.Remove(mb))
                        Messages.Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                if (child.gameObject.activeFlag)
                    Deactivate(child);
            }
        }

        // ---- the frame ----

        /// <summary>Runs one frame, with the given real time step.</summary>
        public static void Step(float realStep = 1f / 30f)
        {
            Time.BeginFrame(realStep);
            float dt = Time.deltaTime;
            fixedAccumulator += dt;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                // Scripts whose Start has not run yet skip every FixedUpdate of this frame,
                // because Start comes only after this loop. Unity calls Start before a script's
                // first FixedUpdate, so there a newly woken script already gets this frame's
                // FixedUpdate.
                Broadcast("FixedUpdate", null, true);
                ResumeCoroutines(typeof(WaitForFixedUpdate));
            }
            Time.deltaTime = dt;
            RunStarts();
            Broadcast("Update", null, true);
            ResumeCoroutines(null);
            RunInvokes();
            Broadcast("LateUpdate", null, true);
            Renderer.SendVisibility();
            Broadcast("OnGUI", null, true);
            GUI.EndFrame();
            ResumeCoroutines(typeof(WaitForEndOfFrame));
            // Destroy takes effect only here, after LateUpdate, OnGUI and the end-of-frame
            // coroutines, so those still see the object. Unity destroys objects after the current
            // Update loop and before rendering.
            ProcessDestroys();
            Input.EndFrame();
            if (sceneToLoad.HasValue)
            {
                int index = sceneToLoad.Value;
                sceneToLoad = null;
                foreach (GameObject go in SceneObjects())
                {
                    if (go.transform.parentTransform == null)
                        toDestroy.Add(go);
                }
                ProcessDestroys();
                SceneBuilder?.Invoke(index);
            }
            if (QuitRequested)
                Quit();
        }

        /// <summary>Runs frames for the given game seconds at 30 frames a second.</summary>
        public static void Run(float seconds, float realStep = 1f / 30f)
        {
            int frames = (int)Math.Round(seconds / realStep);
            for (int i = 0; i < frames && !HasQuit; i++)
                Step(realStep);
        }

        // Scripts made during a Start (an Instantiate in Start) start in the same pass, before the frame's Update.
        private static void RunStarts()
        {
            for (bool ran = true; ran;)
            {
                ran = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        ran = true;
                        Messages.Call(mb, "Start");
                    }
                }
            }
        }

        /// <summary>Sends a message to every enabled script in the scene (OnApplicationPause, OnApplicationFocus …).</summary>
        public static void Broadcast(string message, object arg = null)
        {
            Broadcast(message, arg, false);
        }

        private static void Broadcast(string message, object arg, bool startedOnly)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.isActiveAndEnabled && (mb.started || !startedOnly))
                    Messages.Call(mb, message, arg);
            }
        }

        /// <summary>Calls a message on every script of the object (a contact, sent as the physics would).</summary>
        public static bool SendMessage(GameObject go, string message, object arg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= Messages.Call(mb, message, arg);
            }
            return received;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (owner.destroyed || !owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)owner && (methodName == null || co.methodName == methodName))
                    co.stopped = true;
            }
        }

        private static void Advance(Coroutine co)
        {
            co.waitingFor = null;
            while (true)
            {
                if (co.stopped || co.owner.destroyed)
                {
                    co.done = true;
                    return;
                }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    co.done = true;
                    return;
                }
                if (co.stopped)
                {
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                co.yieldFrame = Time.frameCount;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingFor = y;
                if (y is WaitForSeconds w)
                    co.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        // kind: null for the pass after Update (null, WaitForSeconds, a coroutine, anything else), else the yield type of that pass.
        private static void ResumeCoroutines(Type kind)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                    continue;
                if (co.stopped || co.owner.destroyed)
                {
                    co.done = true;
                    continue;
                }
                object w = co.waitingFor;
                bool ready;
                if (kind != null)
                    ready = w != null && w.GetType() == kind;
                else if (w is WaitForEndOfFrame || w is WaitForFixedUpdate)
                    ready = false;
                else if (co.yieldFrame >= Time.frameCount)
                    ready = false;
                else if (w is WaitForSeconds)
                    ready = Time.time >= co.resumeAt;
                else if (w is Coroutine other)
                    ready = other.done;
                else
                    ready = true;
                if (ready)
                    Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }

        private static void RunInvokes()
        {
            List<InvokeEntry> due = invokes.FindAll(i => i.due <= Time.time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (InvokeEntry entry in due)
            {
                if (!invokes.Contains(entry))
                    continue;
                if (entry.owner.destroyed)
                {
                    invokes.Remove(entry);
                    continue;
                }
                if (entry.repeat > 0)
                    entry.due += entry.repeat;
                else
                    invokes.Remove(entry);
                MethodInfo m = Messages.Find(entry.owner.GetType(), entry.method);
                if (m == null || m.GetParameters().Length != 0)
                    Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
                else
                    Messages.Call(entry.owner, entry.method);
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject || obj is Component)
                toDestroy.Add(obj);
            else
                obj.destroyed = true;
        }

        private static void ProcessDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object obj in batch)
                    DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Deactivate(go.transform);
                DestroyTree(go.transform);
                go.transform.DetachFromParent();
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
        }

        private static void DestroyTree(Transform t)
        {
            GameObject go = t.gameObject;
            foreach (Component c in go.components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in t.children.ToArray())
                DestroyTree(child);
            go.destroyed = true;
            objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (enabledCalled.Remove(mb))
                    Messages.Call(mb, "OnDisable");
                if (mb.awoken)
                    Messages.Call(mb, "OnDestroy");
                StopCoroutines(mb, null);
                invokes.RemoveAll(i => i.owner == (object)mb);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---- scenes and quitting ----

        internal static void RequestLoadScene(int index)
        {
            sceneToLoad = index;
        }

        internal static void RequestQuit()
        {
            QuitRequested = true;
        }

        /// <summary>Sends OnApplicationQuit once and ends the loop.</summary>
        public static void Quit()
        {
            if (HasQuit)
                return;
            Broadcast("OnApplicationQuit", null, false);
            HasQuit = true;
        }
    }
}
