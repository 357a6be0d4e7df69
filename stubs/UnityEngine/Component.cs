// Stand-in for UnityEngine.Component (Unity is not available here): the link to its GameObject and the component finds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found, false);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return default(T);
        }

        private static bool Collect<T>(Transform t, bool includeInactive, List<T> found, bool firstOnly)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
                return false;
            foreach (Component c in t.gameObject.components)
            {
                if (c is T match)
                {
                    found.Add(match);
                    if (firstOnly)
                        return true;
                }
            }
            foreach (Transform child in t.children)
            {
                if (Collect(child, includeInactive, found, firstOnly))
                    return true;
            }
            return false;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                    return;
                enabledFlag = value;
                Engine.EnabledChanged(this);
            }
        }

        /// <summary>
        /// Internal in this stub, so game scripts cannot read it, whereas Unity's
        /// Behaviour.isActiveAndEnabled is public; like Unity's, it needs the enabled flag set and
        /// the GameObject active in the hierarchy.
        /// </summary>
        internal bool isActiveAndEnabled
        {
            get { return enabledFlag && owner != null && owner.activeInHierarchy; }
        }
    }
}
