// Stand-in for UnityEngine.Object (Unity is not available here): names, Unity's null, Instantiate, Destroy and the finds.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName ?? ""; }
            set { objectName = value; }
        }

        // Unity's null: a destroyed object compares equal to null and is false as a bool.
        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        /// <summary>
        /// Here a non-null argument is equal only when it is this same instance, so two different
        /// destroyed objects are unequal. Unity's Equals treats any two destroyed objects as equal,
        /// as this stub's == operator also does.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null)
                return destroyed;
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Engine.ScheduleDestroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Instantiate(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Cloner.Instantiate(original);
            Transform t = clone is GameObject go ? go.transform : ((Component)(Object)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Engine.ActiveComponents())
            {
                if (type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
    }
}
