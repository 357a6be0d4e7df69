// Stand-in for Firebase Analytics' FirebaseAnalytics (the Firebase SDK is not available here): records each event and logs it; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>Every event logged, in order, as "name(param=value, …)"; tests read and clear it.</summary>
        public static readonly List<string> Logged = new List<string>();

        public static void LogEvent(string name)
        {
            LogEvent(name, new Parameter[0]);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            List<string> pairs = new List<string>();
            if (parameters != null)
            {
                foreach (Parameter parameter in parameters)
                {
                    pairs.Add(parameter.name + "=" + parameter.value);
                }
            }
            string line = name + "(" + string.Join(", ", pairs) + ")";
            Logged.Add(line);
            Debug.Log("Analytics: " + line);
        }
    }
}
