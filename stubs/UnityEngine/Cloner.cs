// Part of the engine stand-in (Unity is not available here): Instantiate copies a whole GameObject tree with its
// components, copying serialized fields and pointing references inside the copied tree at the copies, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const int MaxDepth = 10;

        internal static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go)
                return (T)(Object)CloneTree(go);
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject, out Dictionary<Object, Object> map);
                return (T)map[c];
            }
            // Any other object, such as a ScriptableObject, becomes a fresh instance of its type,
            // and only its name carries over. Unity copies the original's serialized fields into
            // the clone, but none of the field values are copied here.
            T asset = (T)Activator.CreateInstance(original.GetType(), true);
            asset.name = original.name + "(Clone)";
            return asset;
        }

        private static GameObject CloneTree(GameObject original)
        {
            return CloneTree(original, out _);
        }

        private static GameObject CloneTree(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CopyObjects(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.sceneFlag = true;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            }
            if (copy.activeInHierarchy)
                Engine.ActivationChanged(copy, false);
            return copy;
        }

        private static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.activeFlag = original.activeFlag;
            copy.sceneFlag = false;
            copy.tag = original.tag;
            copy.layer = original.layer;
            map[original] = copy;
            if (original.transform is RectTransform ort)
            {
                RectTransform rt = Engine.UseRectTransform(copy);
                // Only the anchored position and size delta of a RectTransform carry over here,
                // unlike Unity, which copies all of the RectTransform's values to the clone.
                rt.anchoredPosition = ort.anchoredPosition;
                rt.sizeDelta = ort.sizeDelta;
            }
            Transform t = copy.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            t.localPosition = original.transform.localPosition;
            t.localRotation = original.transform.localRotation;
            t.localScale = original.transform.localScale;
            map[original.transform] = t;
            foreach (Component c in original.components)
            {
                if (c is Transform)
                    continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                Engine.Track(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                CopyObjects(child.gameObject, t, map);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).enabledFlag = b.enabledFlag;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engineType ? f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly : !Serialization.IsSerialized(f))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, engineType, 0));
                }
            }
        }

        // Serializable plain classes, arrays and lists are copied by value; engine objects inside the copied tree are
        // replaced by their copies, others kept.
        private static object CopyValue(object value, Dictionary<Object, Object> map, bool allFields, int depth)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Delegate || depth > MaxDepth)
                return allFields ? value : null;
            Type type = value.GetType();
            if (value is Array array)
            {
                Array result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(CopyValue(array.GetValue(i), map, allFields, depth + 1), i);
                return result;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                    result.Add(CopyValue(item, map, allFields, depth + 1));
                return result;
            }
            if (value is IDictionary dict)
            {
                IDictionary result = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dict)
                    result[e.Key] = CopyValue(e.Value, map, allFields, depth + 1);
                return result;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine")
                return value;
            object clone = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (allFields ? f.IsDefined(typeof(NonSerializedAttribute)) : !Serialization.IsSerialized(f))
                        continue;
                    f.SetValue(clone, CopyValue(f.GetValue(value), map, allFields, depth + 1));
                }
            }
            return clone;
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object x, Object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(Object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>The stand-in's own: which fields Unity would serialize (Instantiate copies them; the host fills them).</summary>
    public static class Serialization
    {
        public static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute)))
                return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
                return false;
            return IsSerializableType(f.FieldType);
        }

        public static bool IsSerializableType(Type t)
        {
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableElement(t.GetGenericArguments()[0]);
            return IsSerializableElement(t);
        }

        private static bool IsSerializableElement(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                return true;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray || t.IsInterface || t.IsAbstract || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                return false;
            if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine"))
                return t.IsValueType || t == typeof(AnimationCurve) || t.IsDefined(typeof(SerializableAttribute), false);
            if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System")))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }
    }
}
