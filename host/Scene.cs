using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Builds a scene (the game's, or the second of SceneList) as the editor made it: its objects, wired as the editor
    /// would, then the inspector values of data/&lt;Type&gt;.json written over each component.
    /// Wiring: every serialized reference field still empty (but one hidden from the inspector, which the editor can't
    /// fill) gets the object SceneList links it to, else for one of the game's types the scene's one component of that
    /// type (inside a prefab, else the prefab's one); else, for an engine type, a new child object holding it (a
    /// GameObject field's child starts inactive, with an Animator, as the game's panels have), for an asset a blank one,
    /// and for one of the game's components that the scene doesn't hold a prefab outside the scene, wired the same way.
    /// Empty lists and arrays become empty, serializable classes are made, strings become "".
    /// </summary>
    public static class Scene
    {
        private static readonly Assembly engineAssembly = typeof(Object).Assembly;
        private static readonly Dictionary<Type, GameObject> listed = new Dictionary<Type, GameObject>();
        private static readonly Dictionary<Type, Component> prefabs = new Dictionary<Type, Component>();
        private static readonly Queue<Component> toWire = new Queue<Component>();
        private static Dictionary<FieldInfo, object> statics;

        /// <summary>A new launch of the game: a fresh process's static state and engine, then the scene.</summary>
        public static void Launch(int scene = 0)
        {
            if (statics == null)
                statics = Statics.Take();
            else
                Statics.Restore(statics);
            Engine.Reset();
            Engine.SceneBuilder = Build;
            Build(scene);
        }

        public static void Build(int sceneIndex)
        {
            listed.Clear();
            prefabs.Clear();
            Engine.BeginLoad();
            foreach (SceneList.Item item in SceneList.Scenes[sceneIndex])
            {
                GameObject go = new GameObject(item.Main.Name);
                listed[item.Main] = go;
                if (item.Parent != null)
                    go.transform.parent = listed[item.Parent].transform;
                go.tag = item.Tag ?? "Untagged";
                Component main = Engine.AddComponent(go, item.Main);
                foreach (Type extra in item.Extra)
                {
                    if (extra == typeof(RectTransform))
                        Engine.UseRectTransform(go);
                    else
                        Engine.AddComponent(go, extra);
                }
                if (!item.Enabled)
                    ((Behaviour)main).enabled = false;
                if (!item.Active)
                    go.SetActive(false);
            }
            foreach (GameObject go in listed.Values)
            {
                foreach (Component c in Engine.Components(go))
                    Queue(c);
            }
            while (toWire.Count > 0)
            {
                Component c = toWire.Dequeue();
                Data.Apply(c);
                Wire(c, c.GetType(), c.gameObject, 0);
            }
            foreach (SceneList.Item item in SceneList.Scenes[sceneIndex])
            {
                if (item.Within != null)
                    listed[item.Main].transform.parent = ((GameObject)Commands.Resolve(item.Within)).transform;
            }
            foreach (KeyValuePair<string, string> typing in SceneList.Typing)
            {
                if (!listed.ContainsKey(Commands.FindType(typing.Key.Split('.')[0])))
                    continue;    // a scene without that object, as a link to it stays empty
                Button button = (Button)Commands.Resolve(typing.Value);
                ((InputField)Commands.Resolve(typing.Key)).Changed += text => button.interactable = true;
            }
            Engine.EndLoad();
        }

        /// <summary>The scene's object of a listed type, or the first scene component of that type.</summary>
        public static T Find<T>() where T : Component
        {
            if (listed.TryGetValue(typeof(T), out GameObject go) && go != null)
                return go.GetComponent<T>();
            return (T)FindComponent(typeof(T));
        }

        public static Component FindComponent(Type type)
        {
            if (listed.TryGetValue(type, out GameObject go) && go != null)
                return (Component)Engine.Components(go).Find(type.IsInstanceOfType);
            foreach (GameObject o in Engine.SceneObjects())
            {
                Component c = Engine.Components(o).Find(type.IsInstanceOfType);
                if (c != null)
                    return c;
            }
            return null;
        }

        internal static void Queue(Component c)
        {
            if (c.GetType().Assembly != engineAssembly)
                toWire.Enqueue(c);
        }

        private static void Wire(object target, Type type, GameObject owner, int depth)
        {
            if (depth > 7)
                return;
            string ownerName = target is Component ? type.Name : null;
            for (Type t = type; t != null && t.Assembly != engineAssembly && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialization.IsSerialized(f))
                        continue;
                    object value = f.GetValue(target);
                    Type ft = f.FieldType;
                    string key = (ownerName ?? t.Name) + "." + f.Name;
                    if (typeof(Object).IsAssignableFrom(ft))
                    {
                        if ((Object)value == null && !f.IsDefined(typeof(HideInInspector)))
                            f.SetValue(target, Resolve(ft, f.Name, key, owner));
                    }
                    else if (ft == typeof(string))
                    {
                        if (value == null)
                            f.SetValue(target, "");
                    }
                    else if (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        if (value == null)
                            f.SetValue(target, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                        else
                        {
                            foreach (object item in (IEnumerable)value)
                            {
                                if (item != null && IsPlainClass(item.GetType()))
                                    Wire(item, item.GetType(), owner, depth + 1);
                            }
                        }
                    }
                    else if (IsPlainClass(ft))
                    {
                        if (value == null)
                        {
                            value = Activator.CreateInstance(ft, true);
                            f.SetValue(target, value);
                        }
                        Wire(value, ft, owner, depth + 1);
                    }
                }
            }
        }

        private static bool IsPlainClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && Serialization.IsSerializableType(t);
        }

        /// <summary>What an empty reference field of this type gets.</summary>
        private static Object Resolve(Type type, string name, string key, GameObject owner)
        {
            if (SceneList.Links.TryGetValue(key, out Type linked) && listed.TryGetValue(linked, out GameObject to))
                return Of(to, type);
            if (typeof(Component).IsAssignableFrom(type) && type.Assembly != engineAssembly)
            {
                Component only = null;
                int count = 0;
                foreach (GameObject go in listed.Values)
                {
                    foreach (Component c in Engine.Components(go))
                    {
                        if (type.IsInstanceOfType(c))
                        {
                            only = c;
                            count++;
                        }
                    }
                }
                if (count == 1)
                    return only;
                // Inside a prefab, the editor wires the prefab's own one component of that type.
                Component own = InPrefab(owner, type);
                if (own != null)
                    return own;
            }
            return Make(type, name, key, owner, false);
        }

        /// <summary>Inside a prefab, the prefab's own one component of that type.</summary>
        internal static Component InPrefab(GameObject owner, Type type)
        {
            if (!Engine.IsPrefab(owner))
                return null;
            Transform root = owner.transform;
            while (root.parent != null)
                root = root.parent;
            List<Component> inPrefab = new List<Component>();
            CollectIn(root, type, inPrefab);
            return inPrefab.Count == 1 ? inPrefab[0] : null;
        }

        private static void CollectIn(Transform t, Type type, List<Component> found)
        {
            found.AddRange(Engine.Components(t.gameObject).FindAll(type.IsInstanceOfType));
            for (int i = 0; i < t.childCount; i++)
                CollectIn(t.GetChild(i), type, found);
        }

        /// <summary>The GameObject, the transform or the component of that type on a scene object.</summary>
        internal static Object Of(GameObject go, Type type)
        {
            if (type == typeof(GameObject))
                return go;
            if (type == typeof(Object))
                return go;
            return Engine.Components(go).Find(type.IsInstanceOfType);
        }

        internal static GameObject Listed(Type type)
        {
            return listed.TryGetValue(type, out GameObject go) ? go : null;
        }

        /// <summary>
        /// A new object for a field: a child of its owner for an engine type or GameObject (or a prefab where
        /// SceneList says so), a blank asset, or for a game component a prefab shared by its type (a child when the
        /// data describes it).
        /// </summary>
        internal static Object Make(Type type, string name, string key, GameObject owner, bool fromData)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                if (type.IsAbstract || type == typeof(Object))
                    return null;
                Object asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            bool gameType = type.Assembly != engineAssembly && typeof(Component).IsAssignableFrom(type);
            bool prefab = SceneList.Prefabs.Contains(key) || (gameType && !fromData && !SceneList.Children.Contains(key));
            if (prefab && gameType && !fromData && prefabs.TryGetValue(type, out Component shared))
                return shared;
            GameObject go = new GameObject(prefab && gameType ? type.Name : name);
            if (prefab)
                Engine.MakePrefab(go);
            else
                go.transform.parent = owner.transform;
            if (type == typeof(GameObject))
            {
                if (!SceneList.Prefabs.Contains(key))
                    go.SetActive(false);
                Engine.AddComponent(go, typeof(Animator));
            }
            if (type == typeof(RectTransform))
                Engine.UseRectTransform(go);
            Component made = null;
            if (type != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(type))
                made = Engine.AddComponent(go, type);
            if (made != null && gameType && prefab)
                prefabs[type] = made;
            foreach (Type extra in SceneList.CompanionsOf(type, key))
            {
                if (extra == typeof(RectTransform))
                    Engine.UseRectTransform(go);
                else if (Engine.Components(go).Find(extra.IsInstanceOfType) == null)
                    Engine.AddComponent(go, extra);
            }
            foreach (Component c in Engine.Components(go))
                Queue(c);
            if (type == typeof(GameObject))
                return go;
            if (typeof(Transform).IsAssignableFrom(type))
                return go.transform;
            return made;
        }
    }
}
