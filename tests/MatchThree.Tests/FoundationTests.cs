using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>The path mapping the chains move on (job 5) and the level rows kept in the database (job 9).</summary>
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

            // Resampled into 8 segments: the points sit at ratios i/8, up to the end point; a ratio past 7/8 lies on the last.
            path.Init(new List<Vector3>(raw), 8);
            Assert.Equal(Enumerable.Range(0, 9).Select(i => i / 8f), path.Ratios);
            Assert.Equal(raw[60], path.Points[8]);
            foreach (var step in Steps(path.Points)) Assert.InRange(step, 19.5f, 19.7f);
            Assert.InRange(path.GetPos(0.95f).magnitude, 99f, 100.01f);

            // Split at 0.3: 4 points, a quarter apart; GetPos2 gives the one at or before the ratio.
            path.Init(new List<Vector3>(raw));
            path.Split(0.3f);
            Assert.Equal(path.GetPos(0.5f), path.GetPos2(0.5f));
        }

        static List<float> Steps(List<Vector3> points) =>
            points.Zip(points.Skip(1), (a, b) => Vector3.Distance(a, b)).ToList();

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
    }
}
