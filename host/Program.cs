using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Starts the game as Unity does with its one scene: builds it, runs its frames at 30 a game second and reads
    /// commands, one a line, from standard input (see Commands). At the end of input, or when the game quits, it sends
    /// OnApplicationQuit and exits.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Scene.Launch(args.Length > 0 ? Array.IndexOf(SceneList.Names, args[0]) : 0);
            Engine.Step();
            string line;
            while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            {
                string output = Commands.Execute(line);
                if (output != null)
                    Console.WriteLine(output);
                if (line.Trim() == "quit")
                    break;
            }
            Engine.Quit();
            return 0;
        }
    }
}
