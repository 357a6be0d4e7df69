// Stand-in for UnityEngine.GameObject (Unity is not available here): components, activation with its messages, tags and layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        // False for the host's prefabs: they live outside the scene and receive no messages.
        internal bool sceneFlag = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.Register(this);
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is kept in this stub. Unity accepts only layers 0 to 31 and reports an error for
        /// any other value.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return activeFlag; }
        }

        internal bool inScene
        {
            get { return transform.root.gameObject.sceneFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeFlag)
                        return false;
                    if (t.parentTransform == null)
                        return t.gameObject.sceneFlag;
                }
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value)
                return;
            bool before = activeInHierarchy;
            activeFlag = value;
            Engine.ActivationChanged(this, before);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Engine.AddComponent(this, typeof(T));
        }

        internal void SetTransform(Transform t)
        {
            transform = t;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return transform.GetComponentInChildren<T>();
        }

        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy)
                return;
            if (!Engine.SendMessage(this, methodName, null))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub. Unity throws for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }
}
