using System;
using System.IO;
using System.Linq;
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

        /// <summary>Starts a level of the first category as the player does, and waits until it plays.</summary>
        public void StartLevel(string slot = "Level_1")
        {
            Do("click Category");
            Do("click Category_0");
            Do("wait 0.5");
            Assert.Equal("clicked " + slot, Do("click " + slot));
            WaitReady();
        }

        /// <summary>Waits until the gunner can shoot, the chain moves and no popup is up.</summary>
        public void WaitReady()
        {
            var game = BallShootGameService.Instance;
            bool ready() => game.GameBoard?.Gunner != null && game.GameBoard.Gunner.IsPlaying
                && game.GameBoard.Spawners.First(s => s.Active).IsMoving && PopupManager.Instance.CurrentPopup == PopupEnum.None;
            for (int i = 0; i < 100 && !ready(); i++) Do("wait 0.1");
            Assert.True(ready(), "the level did not get ready");
        }

        public void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(DataPath, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
