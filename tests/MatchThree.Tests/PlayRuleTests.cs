using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Issue 6: the rules the ball-shoot play rests on (path mapping, colour runs with the rainbow wildcard, bomb range,
    /// where a hit inserts the fired ball, a chain reaction counting a combo), through the game's own classes.
    /// </summary>
    public class PlayRuleTests
    {
        static BallShootGameService Game => BallShootGameService.Instance;
        static BallShoot_GameBoardViewModel Board => Game.GameBoard;
        static BallShoot_SpawnerViewModel Chain => Board.Spawners.First(s => s.Active);

        /// <summary>Level 1 of the first category, as the player starts it; then the chain is stopped where it is.</summary>
        static List<BallShoot_BallViewModel> StartAndStop(GameHarness h)
        {
            h.StartLevel();
            Chain.ExecuteBS_SpawnerStop();
            Game.GameRoot.HintCount = 0; // no bought special ball after a hit
            return Chain.CurrentBalls.ToList();
        }

        /// <summary>Colours the chain 0,1,0,1... (no run of three), then the given colours from index k on.</summary>
        static void Paint(List<BallShoot_BallViewModel> balls, int k, params int[] colours)
        {
            for (int i = 0; i < balls.Count; i++) balls[i].Color = i % 2;
            for (int i = 0; i < colours.Length; i++) balls[k + i].Color = colours[i];
        }

        /// <summary>A fired ball of the colour, at the path point `along` ball spacings ahead of the hit ball, hits it.</summary>
        static BallShoot_BallViewModel Hit(GameHarness h, BallShoot_BallViewModel hit, int colour, float along)
        {
            var before = Chain.CurrentBalls.ToList();
            var bullet = Board.Gunner.GetAnItem(colour);
            bullet.View.transform.position = Chain.Path.Reparamater.GetPos(hit.Interval + along * Chain.Path.BallInterval);
            bullet.ExecuteBS_Collide(hit);
            h.Do("wait 0.5");
            // The new ball beside the hit one (not a ball spawned meanwhile at the tail).
            return Chain.CurrentBalls.Except(before).SingleOrDefault(b => Mathf.Abs(b.Interval - hit.Interval) < 1.5f * Chain.Path.BallInterval);
        }

        [Fact]
        public void Path_BallIntervalIsOneBallSize_PositionsEvenlySpaced_FollowTheMovedMap()
        {
            Engine.Reset();
            var path = new GameObject("Path").AddComponent<BeizureCurvePath>();
            path.ControlPoints = new List<Vector3> { new Vector3(-2, 4), new Vector3(3, 5), new Vector3(3, -1), new Vector3(-1, -1) };
            path.BallSize = 0.5f;
            path.GunPos = new GameObject("GunPos");
            path.GunPos.transform.SetParent(path.transform, false);
            path.GunPos.transform.localPosition = new Vector3(0, -3.6f, 0);

            var bi = path.BallInterval;
            var length = path.Reparamater.Length;
            Assert.Equal(0.5f / length, bi, 5);
            Assert.Equal(new Vector3(-2, 4), path.Reparamater.GetPos(0));
            Assert.Equal(new Vector3(-1, -1), path.Reparamater.GetPos(1));
            // Ball places one BallInterval apart are one ball size apart (a chord on the bends).
            for (int i = 0; (i + 1) * bi <= 1; i++)
                Assert.InRange(Vector3.Distance(path.Reparamater.GetPos(i * bi), path.Reparamater.GetPos((i + 1) * bi)), 0.49f, 0.5001f);
            // The ball views' lookup (GetPos2) is within one 1/1024 step of the exact place.
            foreach (var r in new[] { 0.1f, 0.37f, 0.5f, 0.93f })
                Assert.True(Vector3.Distance(path.Reparamater.GetPos(r), path.Reparamater.GetPos2(r)) <= length / 1024f + 1e-4f);

            // A map moved (as when it slides in) rebuilds its track: positions and the gunner's place move alike.
            var mid = path.Reparamater.GetPos(0.5f);
            var gunOffset = path.GunPos.transform.position - mid;
            path.transform.position = new Vector3(0, 10, 0);
            path.InitPath();
            Assert.True(Vector3.Distance(mid + new Vector3(0, 10, 0), path.Reparamater.GetPos(0.5f)) < 1e-4f);
            Assert.True(Vector3.Distance(gunOffset, path.GunPos.transform.position - path.Reparamater.GetPos(0.5f)) < 1e-4f);
            Assert.Equal(bi, path.BallInterval, 5);
            path.transform.localScale = new Vector3(2, 2, 1);
            path.InitPath();
            Assert.Equal(bi / 2, path.BallInterval, 5);
        }

        /// <summary>Balls on a straight path one spacing apart: digits are colours, R a rainbow ball, a space a gap.</summary>
        static List<BallShoot_BallViewModel> Line(string pattern)
        {
            var path = new GameObject("Path").AddComponent<BeizureCurvePath>();
            path.ControlPoints = new List<Vector3> { Vector3.zero, new Vector3(10, 0) };
            path.BallSize = 0.5f;
            var line = new ModelCollection<BallShoot_BallViewModel>();
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] == ' ') continue;
                line.Add(new BallShoot_BallViewModel(uFrameKernel.EventAggregator)
                {
                    Path = path, Parent = line, Active = true, Interval = i * path.BallInterval,
                    Color = pattern[i] == 'R' ? -1 : pattern[i] - '0',
                });
            }
            return line.ToList();
        }

        /// <summary>"exploding indices / surviving neighbour ahead / behind" (-1 for none).</summary>
        static string Explode(string pattern, int hit)
        {
            var line = Line(pattern);
            line[hit].GetExplode(out var explode, out var next, out var previous);
            return string.Join(",", explode.Select(b => line.IndexOf(b))) + " / " + line.IndexOf(next) + " / " + line.IndexOf(previous);
        }

        [Fact]
        public void GetExplode_TouchingRunOfThree_RainbowIsAWildcard_AndTakesTheLongerSide()
        {
            Engine.Reset();
            Assert.Equal("1,2,3 / 4 / 0", Explode("10002", 2));
            // A rainbow ball inside a run counts as its colour.
            Assert.Equal("1,2,3 / 4 / 0", Explode("10R02", 1));
            // A hit rainbow ball takes the colour of its longer matching side (here 0 over 1) ...
            Assert.Equal("2,3,4 / 5 / 1", Explode("21R001", 2));
            // ... and on a tie the side ahead.
            Assert.Equal("2,3,4 / -1 / 1", Explode("11R00", 2));
            // Two of a colour do not burst; a ball across a gap does not join the run.
            Assert.Equal("0,1 / -1 / -1", Explode("00 0", 0));
        }

        [Fact]
        public void Bomb_TakesItsTouchingNeighbours_AndABombCaughtInTheBlastGoesOff()
        {
            using var h = new GameHarness();
            var balls = StartAndStop(h);
            var k = balls.Count / 2;
            Paint(balls, k - 2, 2, 2, 2, 0, 1, 0);
            balls[k].Special = BallSpecial.Bomb;

            var blast = BallShootMiscScript.InRangeOfBomb(new List<BallShoot_BallViewModel> { balls[k] });
            Assert.Same(balls[k], blast[0]);
            Assert.Equal(balls.GetRange(k - 1, 3), blast.OrderBy(balls.IndexOf));
            Assert.Equal(new[] { balls[k + 1] }, BallShootMiscScript.InRangeOfBomb(new List<BallShoot_BallViewModel> { balls[k + 1] }));

            // A run of three holding the bomb takes the ball ahead; that one being a bomb too takes the next.
            balls[k + 1].Special = BallSpecial.Bomb;
            balls[k - 2].GetExplode(out var explode, out var next, out var previous);
            Assert.Equal(balls.GetRange(k - 2, 5), explode);
            Assert.Same(balls[k + 3], next);
            Assert.Same(balls[k - 3], previous);
        }

        [Fact]
        public void Hit_InsertsTheFiredBallAheadOrBehind_WhicheverSideItIsNearer()
        {
            using var h = new GameHarness();
            var balls = StartAndStop(h);
            Paint(balls, 0);
            var bi = Chain.Path.BallInterval;

            var hit = balls[balls.Count / 2];
            var ahead = Hit(h, hit, 2, 0.6f);
            Assert.NotNull(ahead);
            Assert.Equal(Chain.CurrentBalls.IndexOf(hit) + 1, Chain.CurrentBalls.IndexOf(ahead));
            Assert.Equal(bi, ahead.Interval - hit.Interval, 4);

            hit = balls[balls.Count / 2 - 3];
            var behind = Hit(h, hit, 2, -0.6f);
            Assert.NotNull(behind);
            Assert.Equal(Chain.CurrentBalls.IndexOf(hit) - 1, Chain.CurrentBalls.IndexOf(behind));
            Assert.Equal(bi, hit.Interval - behind.Interval, 4);
            Assert.All(balls, b => Assert.Contains(b, Chain.CurrentBalls));
        }

        [Fact]
        public void ChainReaction_GapClosesOnTheSameColour_BurstsAgain_CountsACombo()
        {
            using var h = new GameHarness();
            var balls = StartAndStop(h);
            var k = balls.Count / 2;
            // 2 1 1 [0 0] 1 2: a 0 fired between the two 0s bursts them, the 1s meet and burst too.
            Paint(balls, k - 3, 2, 1, 1, 0, 0, 1, 2);
            var score = Game.GameRoot.Score;
            var combos = AdvancedPoolManager.Instance.Pools.Find(p => p.Key == "Combo");
            Assert.DoesNotContain(combos.Items, i => i != null && !i.Ready);

            Hit(h, balls[k], 0, 0.6f);
            h.Do("wait 1");
            var burst = balls.GetRange(k - 2, 5);
            Assert.All(balls, b => Assert.Equal(!burst.Contains(b), Chain.CurrentBalls.Contains(b)));
            Assert.Equal(score + 3 + 3 + 10, Game.GameRoot.Score); // a point a ball, 10 for the combo
            Assert.Equal(1, Game.GameRoot.HintCount); // each combo earns a hint
            Assert.Contains(combos.Items, i => i != null);
            // The 2s closed up too but stay: two of a colour.
            Assert.Same(balls[k + 3], balls[k - 3].Next(true));
        }
    }
}
