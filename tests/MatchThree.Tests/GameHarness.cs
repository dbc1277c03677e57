using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MatchThree.Tests
{
    /// <summary>
    /// Boots the game as the player does (IntroScene through the stand-ins) in its own data folder,
    /// and types player commands.
    /// </summary>
    public sealed class GameHarness : IDisposable
    {
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "matchthree-test-" + Guid.NewGuid().ToString("N"));

        public GameHarness(bool start = true)
        {
            Engine.Reset();
            Application.persistentDataPath = DataPath;
            if (start) Player.Start();
        }

        /// <summary>Restarts the player on the same saved data.</summary>
        public void Restart()
        {
            Engine.Reset();
            Application.persistentDataPath = DataPath;
            Player.Start();
        }

        public string Do(string command) => Player.Execute(command);

        public string Screen => ScreenListing.Build();

        public void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(DataPath, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
