using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test gets its own data folder (GAME_DATA_PATH) and launches the scene through the host's builder, as the
    /// program does; Launch again is the next start of the game with the same folder.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataPath;

        protected GameTest()
        {
            DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        }

        /// <summary>Starts the game and runs its first frame, whose Start draws the content from a fixed seed.</summary>
        protected static void Launch()
        {
            Scene.Launch();
            UnityEngine.Random.InitState(22);
            Engine.Step();
        }

        /// <summary>A later start of the game: the story has been seen, so the splash ends in the main menu.</summary>
        protected static void LaunchStorySeen()
        {
            Launch();
            PlayerPrefs.SetInt("storyPlay", 1);
            Launch();
        }

        /// <summary>The contact the physics would send to target, with other's collider.</summary>
        protected static void Touch(Component target, Component other, string message = "OnTriggerEnter2D")
        {
            Commands.Touch(target, other, message);
        }

        protected static IEnumerable<T> InScene<T>() where T : Component
        {
            return Engine.SceneObjects().SelectMany(Engine.Components).OfType<T>();
        }

        protected static T Get<T>() where T : Component
        {
            return Scene.Find<T>();
        }

        protected static void Wait(float seconds)
        {
            Engine.Run(seconds);
        }

        protected static void Click(string call)
        {
            Commands.Click(call);
        }

        public void Dispose()
        {
            Engine.Quit();
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
            try
            {
                Directory.Delete(DataPath, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
