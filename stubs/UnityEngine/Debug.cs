// Stand-in for UnityEngine.Debug (Unity is not available here): the log, written to standard output and kept for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>The lines logged since the engine was last reset (the stand-in's own, for tests).</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            Write(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        internal static void LogException(Exception e, Object context)
        {
            string where = ReferenceEquals(context, null) ? "" : " (in " + context.GetType().Name + ")";
            string[] frames = (e.StackTrace ?? "").Split('\n');
            Write("Exception: " + e.GetType().Name + ": " + e.Message + where + Environment.NewLine + frames[0].TrimEnd());
        }

        private static void Write(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }
    }
}
