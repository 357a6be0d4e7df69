using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// A new launch is a new process: the static fields of the game and of the outside stand-ins go back to the values
    /// they had before the first launch (the engine stand-in resets its own).
    /// </summary>
    internal static class Statics
    {
        private static IEnumerable<FieldInfo> Fields()
        {
            foreach (Assembly asm in new[] { typeof(meGameManager).Assembly, typeof(UnityEngine.Object).Assembly })
            {
                foreach (Type t in asm.GetTypes())
                {
                    if (t.IsGenericTypeDefinition || (t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && t.Assembly != typeof(meGameManager).Assembly && !t.Namespace.StartsWith("UnityEngine.Purchasing")))
                        continue;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsLiteral)
                            yield return f;
                    }
                }
            }
        }

        internal static Dictionary<FieldInfo, object> Take()
        {
            Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
            foreach (FieldInfo f in Fields())
                values[f] = f.GetValue(null);
            return values;
        }

        internal static void Restore(Dictionary<FieldInfo, object> values)
        {
            foreach (KeyValuePair<FieldInfo, object> kv in values)
            {
                if (!kv.Key.IsInitOnly)
                    kv.Key.SetValue(null, kv.Value);
                else if (kv.Value is IList list && !(kv.Value is Array))
                    list.Clear();
            }
        }
    }
}
