// Stand-in for UnityEngine.PlayerPrefs (Unity is not available here): int preferences kept in a file in the data folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0 && int.TryParse(line.Substring(tab + 1), out int v))
                                values[line.Substring(0, tab)] = v;
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int v) ? v : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Values)
                lines.Add(kv.Key + "\t" + kv.Value);
            // Writes the whole file on every SetInt, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Reset()
        {
            values = null;
        }
    }
}
