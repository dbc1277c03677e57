using System.Collections.Generic;
using System.IO;
using System.Linq;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Issues 2 and 3: first-commit game code running on the engine, kernel, database and serializer stand-ins.</summary>
    public class FoundationTests
    {
        [Fact]
        public void ReparamaterizedPath_EvenRatiosGiveEvenlySpacedPointsOnAnUnevenCurve()
        {
            Engine.Reset();
            // A quarter circle of radius 100 sampled at angle (pi/2) t^2: the raw points bunch up near the start.
            var raw = Enumerable.Range(0, 61).Select(i => i / 60f)
                .Select(t => new Vector3(100f * Mathf.Cos(Mathf.PI / 2 * t * t), 100f * Mathf.Sin(Mathf.PI / 2 * t * t), 0)).ToList();
            var rawSteps = Steps(raw);
            Assert.True(rawSteps.Max() > 10 * rawSteps.Min());

            var path = new ReparamaterizedPath();
            path.Init(new List<Vector3>(raw));
            Assert.InRange(path.Length, 156.9f, 157.1f); // 50 pi
            var even = Enumerable.Range(0, 11).Select(i => path.GetPos(i / 10f)).ToList();
            Assert.Equal(raw[0], even[0]);
            Assert.Equal(raw[60], even[10]);
            foreach (var step in Steps(even)) Assert.InRange(step, 15.6f, 15.8f);
            foreach (var p in even) Assert.InRange(p.magnitude, 99.9f, 100.01f);

            // Resampled into 8 segments: the points sit at ratios i/8, the end point (ratio 1) not among them.
            path.Init(new List<Vector3>(raw), 8);
            Assert.Equal(Enumerable.Range(0, 8).Select(i => i / 8f), path.Ratios);
            Assert.Equal(8, path.Points.Count);
            foreach (var step in Steps(path.Points)) Assert.InRange(step, 19.5f, 19.7f);
        }

        static List<float> Steps(List<Vector3> points) =>
            points.Zip(points.Skip(1), (a, b) => Vector3.Distance(a, b)).ToList();

        [Fact]
        public void MoveTheBal_KeyAGlidesAlongTheBezierInOneSecondAndStopsAtTheEnd()
        {
            Engine.Reset();
            var ball = new GameObject("Ball").AddComponent<MoveTheBal>();
            Engine.Step(); // Start
            Assert.Equal(Vector3.zero, ball.transform.localPosition);

            Input.PressKey(KeyCode.A);
            Engine.Step();
            Assert.Equal(new Vector3(0, -50, 0), ball.transform.localPosition);
            Engine.Run(0.5f);
            Assert.InRange(ball.transform.localPosition.x, -12.6f, -12.4f);
            Assert.InRange(ball.transform.localPosition.y, -12.6f, -12.4f);
            Engine.Run(1f);
            Assert.Equal(new Vector3(-50, 0, 0), ball.transform.localPosition);

            // A second press stops it: moved elsewhere, it stays there.
            Input.PressKey(KeyCode.A);
            Engine.Step();
            ball.transform.localPosition = new Vector3(7, 7, 0);
            Engine.Run(1f);
            Assert.Equal(new Vector3(7, 7, 0), ball.transform.localPosition);
        }

        [Fact]
        public void Kernel_LoadsLevelManagerSystem_LevelSelectRootIsRegisteredAndInjected()
        {
            using var h = new GameHarness();
            Assert.True(uFrameKernel.IsKernelLoaded);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<LevelManagerSystemLoader>());
            var root = uFrameKernel.Container.Resolve(typeof(LevelSelectRootViewModel), "LevelSelectRoot") as LevelSelectRootViewModel;
            Assert.NotNull(root);
            Assert.Same(root, LevelManagerService.Instance.LevelSelectRoot);
            var controller = (LevelSelectRootController)uFrameKernel.Container.Resolve(typeof(LevelSelectRootController));
            Assert.Same(root, controller.LevelSelectRoot);
            Assert.Same(root, ((CategoryController)uFrameKernel.Container.Resolve(typeof(CategoryController))).LevelSelectRoot);
        }

        [Fact]
        public void PlayerDataManager_SavesAndLoadsLevelRowsInTheDatabaseFile()
        {
            using var h = new GameHarness();
            var saver = new PlayerDataManager();
            saver.LoadData();
            Assert.Empty(saver.LevelData);
            Assert.True(saver.AddData(new PlayerLevelData { GroupId = 0, CategoryId = 1, LevelId = 2, nStar = 2, nMoves = 30 }).FirstTimeSaved);
            saver.AddData(new PlayerLevelData { GroupId = 0, CategoryId = 1, LevelId = 3, nStar = 1, nMoves = 40 });
            var better = saver.AddData(new PlayerLevelData { GroupId = 0, CategoryId = 1, LevelId = 2, nStar = 3, nMoves = 25 });
            Assert.True(better.IsNewRecord && !better.FirstTimeSaved);
            saver.SaveData();
            Assert.True(File.Exists(Path.Combine(h.DataPath, "MyDB.db")));

            var loader = new PlayerDataManager();
            loader.LoadData();
            Assert.Equal(2, loader.LevelData.Count);
            var row = loader.GetLevelData(0, 1, 2);
            Assert.Equal((3, 25), (row.nStar, row.nMoves));
            Assert.Equal((1, 40), (loader.GetLevelData(0, 1, 3).nStar, loader.GetLevelData(0, 1, 3).nMoves));
            Assert.Null(loader.GetLevelData(0, 1, 4));
        }

        [Fact]
        public void CategoryViewModel_WritesAndReadsItselfThroughJsonStream()
        {
            Engine.Reset();
            var vm = new CategoryViewModel(uFrameKernel.EventAggregator)
            {
                Id = 4, GroupId = 1, IsUnlocked = true, Progress = 7, Active = true, Finished = true, PlayMode = CategoryPlayMode.Normal,
            };
            var output = new JsonStream();
            vm.Write(output);
            var text = output.Save();

            var copy = new CategoryViewModel(uFrameKernel.EventAggregator);
            copy.Read(new JsonStream(text));
            Assert.Equal((4, 1, true, 7, true, true, CategoryPlayMode.Normal),
                (copy.Id, copy.GroupId, copy.IsUnlocked, copy.Progress, copy.Active, copy.Finished, copy.PlayMode));
        }
    }
}
