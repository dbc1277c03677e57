using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace MatchThree.Tests
{
    public class ProgressTests
    {
        readonly ITestOutputHelper _out;
        public ProgressTests(ITestOutputHelper o) { _out = o; }

        static BallShootGameService Game => BallShootGameService.Instance;
        static BallShoot_GameBoardViewModel Board => Game.GameBoard;
        static BallShoot_GunnerViewModel Gunner => Board.Gunner;
        static BallShoot_SpawnerViewModel Chain => Board.Spawners.First(s => s.Active);
        static string XY(Vector3 p) => p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);

        static void WaitReady(GameHarness h)
        {
            for (int i = 0; i < 100 && !(Board != null && Board.Gunner != null && Gunner.IsPlaying && Chain.IsMoving); i++)
                h.Do("wait 0.1");
            Assert.True(Gunner.IsPlaying && Chain.IsMoving, "the level did not get ready");
        }

        [Fact]
        public void Scratch()
        {
            using var h = new GameHarness();
            h.Do("click Category");
            h.Do("click Category_0");
            h.Do("wait 0.5");
            h.Do("click Level_1");
            h.Do("wait 0.3");
            WaitReady(h);
            Game.GameRoot.Score = Game.GameRoot.LevelDescriptor.TargetScore;
            var target = Chain.CurrentBalls.Last().View.transform.position;
            h.Do("press " + XY(target));
            h.Do("release " + XY(target));
            h.Do("wait 5");
            _out.WriteLine(h.Screen);
        }
    }
}
