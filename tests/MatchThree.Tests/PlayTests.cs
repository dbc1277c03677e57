/*
 * Plays ball-shoot levels through the harness, where a shot is a press, drag and release at a
 * world point, followed by waits until the fired ball lands. Targets come from the live chain.
 * PairTarget finds two linked balls of a colour whose midpoint the straight shot line reaches with
 * the most room to every other ball. WallShot aims away from the chain, so a ball of the wrong
 * colour is spent on the walls. The game service, board, gunner and active chain are read through
 * properties on each access, so they follow whichever level the harness has started.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Jobs 5, 6, 7, 8, 18 (hand hint) and 20: playing a ball-shoot level on the play screen.</summary>
    public class PlayTests
    {
        static BallShootGameService Game => BallShootGameService.Instance;
        static BallShoot_GameBoardViewModel Board => Game.GameBoard;
        static BallShoot_GunnerViewModel Gunner => Board.Gunner;
        /// <summary>
        /// The first active spawner is the chain under play; First throws when no spawner is
        /// active.
        /// </summary>
        static BallShoot_SpawnerViewModel Chain => Board.Spawners.First(s => s.Active);

        /// <summary>
        /// Invariant culture keeps a decimal point, so the harness reads x and y correctly under
        /// any locale.
        /// </summary>
        static string XY(Vector3 p) => p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);

        /// <summary>Press, drag and release on a world point; then waits until the fired ball has landed.</summary>
        static void Shoot(GameHarness h, Vector3 target)
        {
            h.Do("press " + XY(target));
            h.Do("drag " + XY(target));
            h.Do("release " + XY(target));
            // Polls up to 60 times 0.1 s, that is 6 s, while a fired ball is still active; the
            // extra 0.5 s lets any burst and chain closing settle.
            for (int i = 0; i < 60 && Gunner.FiringBall != null && Gunner.FiringBall.Active; i++) h.Do("wait 0.1");
            h.Do("wait 0.5");
        }

        /// <summary>A shot to the right wall: it bounces back along the bottom and bursts on the left wall.</summary>
        static readonly Vector3 WallShot = new Vector3(2.7f, -3.6f, 0);

        /// <summary>
        /// The point between two touching chain balls of the given colour that the gun reaches with the most room to
        /// the other balls (a fired ball hits one closer than 0.385).
        /// </summary>
        static Vector3? PairTarget(int colour, Func<BallShoot_BallViewModel, bool> include = null)
        {
            var balls = Chain.CurrentBalls.ToList();
            var gun = Gunner.View.transform.position;
            Vector3? best = null;
            // Room starts at 0.45, above the 0.385 hit distance, so a pair is chosen only when
            // every other ball stays clear of the shot line; null means no pair qualifies.
            float room = 0.45f;
            for (int i = 0; i + 1 < balls.Count; i++)
            {
                var a = balls[i];
                var b = balls[i + 1];
                // Next(true) must be b, so list neighbours that are not linked, as across a gap,
                // are skipped.
                if (a.Color != colour || b.Color != colour || a.Next(true) != b) continue;
                // With a filter, a pair is kept when either ball passes it, e.g. a pair with the
                // special ball on one side.
                if (include != null && !include(a) && !include(b)) continue;
                var target = (a.View.transform.position + b.View.transform.position) / 2;
                // DefaultIfEmpty(9) gives a clearance of 9 when the chain holds only the pair,
                // which beats any room.
                var clearance = balls.Where(x => x != a && x != b).Select(x => Clearance(gun, target, x.View.transform.position)).DefaultIfEmpty(9f).Min();
                // Strictly greater, so on equal clearance the earlier pair in the chain is kept.
                if (clearance > room)
                {
                    room = clearance;
                    best = target;
                }
            }
            return best;
        }

        /// <summary>
        /// Distance from p to the segment from→to. The projection fraction t uses x and y only and
        /// is clamped to [0,1], so points beyond either end measure to that end. Example: from
        /// (0,0), to (4,0), p (2,1): t = 8/16 = 0.5, nearest point (2,0), distance 1.
        /// </summary>
        static float Clearance(Vector3 from, Vector3 to, Vector3 p)
        {
            var d = to - from;
            var q = p - from;
            var t = Mathf.Clamp01((q.x * d.x + q.y * d.y) / (d.x * d.x + d.y * d.y));
            return Vector3.Distance(from + d * t, p);
        }

        [Fact]
        public void StartLevel_ShowsBoard_GunnerSlidesIn_ChainMoves()
        {
            using var h = new GameHarness();
            // The level is reached by the player's route, category select then level select, with
            // waits for the screen transitions.
            h.Do("click Category");
            h.Do("click Category_0");
            h.Do("wait 0.5");
            h.Do("click Level_1");
            h.Do("wait 0.3");
            Assert.Equal(typeof(PlayScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            // The descriptor is cast to reach the first spawner's path, which holds the gunner's
            // target place.
            var level = (BallShootLevel)LevelManagerService.Instance.StandardLevelSystem.CurrentLevel.Descriptor;
            var gunPos = level.Spawners[0].Path.GunPos.transform.position;
            // Before it slides in, the gunner must sit more than one unit below that place.
            Assert.True(Gunner.View.transform.position.y < gunPos.y - 1f, "the gunner starts below the board");

            // Once the level is ready the gunner has arrived within 0.01 of its place, and the
            // chain holds at least its initial ball count.
            h.WaitReady();
            Assert.True(Vector3.Distance(gunPos, Gunner.View.transform.position) < 0.01f);
            Assert.True(Chain.CurrentBalls.Count >= Chain.Descirptor.InitBall);
            var screen = h.Screen;
            Assert.Contains("Board", screen);
            Assert.Contains("Spawner(Clone)", screen);
            Assert.Contains("sprite=gun", screen);

            // The last ball is the chain front; after 2 s both its interval along the path and its
            // drawn position must have moved.
            var front = Chain.CurrentBalls.Last();
            var before = front.Interval;
            var position = front.View.transform.position;
            h.Do("wait 2");
            Assert.True(front.Interval > before);
            Assert.NotEqual(position, front.View.transform.position);
        }

        [Fact]
        public void AimAndFire_BallIsInserted_ThreeBurst_ScoreRises()
        {
            using var h = new GameHarness();
            h.StartLevel();
            // The current and next colours are recorded so the test can check that the queue
            // advances after firing.
            var colour = Gunner.CurrentBall.Color;
            var next = Gunner.NextBall.Color;
            var target = PairTarget(colour);
            Assert.True(target.HasValue, "no pair of the gun's colour in reach");
            // The two balls of the gun's colour nearest the target are the pair that must burst.
            var pair = Chain.CurrentBalls.Where(b => b.Color == colour)
                .OrderBy(b => Vector3.Distance(b.View.transform.position, target.Value)).Take(2).ToList();

            h.Do("press " + XY(target.Value));
            h.Do("drag " + XY(target.Value));
            // While dragging, the aiming dots show and the gun's rotate point is turned away from
            // zero.
            Assert.True(Gunner.IsDragging);
            Assert.Contains("Dot(Clone)", h.Screen);
            Assert.NotEqual(0f, Gunner.View.GetComponent<BallShoot_GunnerView>().RotatePoint.localEulerAngles.z);
            h.Do("release " + XY(target.Value));
            Assert.NotNull(Gunner.FiringBall);
            Assert.Equal(next, Gunner.CurrentBall.Color);
            Assert.DoesNotContain("Dot(Clone)", h.Screen);

            // Polls up to 3 s for the first points, then waits 1 s more so the burst can finish.
            for (int i = 0; i < 30 && Game.GameRoot.Score == 0; i++) h.Do("wait 0.1");
            h.Do("wait 1");
            // At least 3, one point for each ball in the smallest burst.
            Assert.True(Game.GameRoot.Score >= 3, "score " + Game.GameRoot.Score);
            Assert.False(Chain.Busy);
            Assert.All(pair, b => Assert.DoesNotContain(b, Chain.CurrentBalls));
            // D4 pads the total to four digits, e.g. 3 becomes "0003".
            Assert.Contains("Score \"" + Game.GameRoot.TotalScore.ToString("D4") + "\"", h.Screen);
        }

        [Fact]
        public void SpecialBall_BoughtWithHints_ActsWhenBurst()
        {
            using var h = new GameHarness();
            h.StartLevel();
            // A level starts with 5 hints; the first hit spends all 5 on one special ball.
            Assert.Equal(5, Game.GameRoot.HintCount);
            // Fires at the chain front, which the straight shot reaches first.
            Shoot(h, Chain.CurrentBalls.Last().View.transform.position);
            // The first hit pays 5 hints for a bomb or timer ball in the chain.
            Assert.Equal(0, Game.GameRoot.HintCount);
            // Single requires exactly one special ball in the chain.
            var special = Chain.CurrentBalls.Single(b => b.Special != BallSpecial.None);
            Assert.Contains("sprite=" + (special.Special == BallSpecial.Bomb ? "bomb" : "timer"), h.Screen);

            var kind = special.Special;
            var score = Game.GameRoot.Score;
            // Shots of another colour go to the wall; one of the special's colour goes beside it until it bursts.
            for (int shot = 0; shot < 30 && special.Active && special.Special == kind; shot++)
            {
                var colour = Gunner.CurrentBall.Color;
                Vector3? target = null;
                // A shot of the special's colour aims at a pair touching it, or at the special
                // itself when no such pair is clear.
                if (colour == special.Color)
                    target = PairTarget(colour, b => b == special) ?? special.View.transform.position;
                // The score is taken before each shot, so the final check compares against the
                // score just before the shot that burst the special.
                score = Game.GameRoot.Score;
                Shoot(h, target ?? WallShot);
            }
            Assert.False(special.Active && special.Special == kind, "the special ball did not burst");
            // A timer ball must switch the game to slow speed with slow time left; a bomb must
            // have used an item from the bomb pool.
            if (kind == BallSpecial.Timer)
                Assert.True(Game.SlowSpeed && Board.SlowTime > 0f);
            else
                Assert.Contains(AdvancedPoolManager.Instance.Pools.Find(p => p.Key == "Bomb").Items, i => i != null);
            Assert.True(Game.GameRoot.Score > score);
        }

        [Fact]
        public void WallShot_SpawnsPooledBurst_ThatDespawns()
        {
            using var h = new GameHarness();
            h.StartLevel();
            // Burst particles are pooled per ball colour under this key.
            var key = "Particle" + Gunner.CurrentBall.Color;
            var pool = AdvancedPoolManager.Instance.Pools.Find(p => p.Key == key);
            // The pool is empty before the shot, so the single item below is the one the wall
            // burst spawned.
            Assert.Empty(pool.Items);

            h.Do("press " + XY(WallShot));
            h.Do("release " + XY(WallShot));
            for (int i = 0; i < 30 && pool.Items.Count == 0; i++) h.Do("wait 0.1");
            var item = Assert.Single(pool.Items);
            // Ready is false while the item is in use and true again once the burst has been
            // returned to the pool about 1 s later.
            Assert.False(item.Ready);
            Assert.Contains(key + "(Clone)", h.Screen);
            h.Do("wait 1");
            Assert.True(item.Ready);
            Assert.DoesNotContain(key + "(Clone)", h.Screen);
        }

        [Fact]
        public void BallFiredFromInsideAWall_BurstsThere()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var ball = Gunner.CurrentBall;
            var view = (BallShoot_BallView)ball.View;
            // FindObjectsOfTypeAll also finds inactive objects; the ball is placed on the left
            // wall collider before firing.
            view.transform.position = Resources.FindObjectsOfTypeAll<BoxCollider2D>().First(c => c.name == "WallLeft").transform.position;
            // Firing from inside the wall must deactivate the ball within the same call, with no
            // wait.
            view.Fire(1f, 1f, new Vector3(0, 1, 0));
            Assert.False(ball.Active);
        }

        [Fact]
        public void BoardReset_WithoutASave_AndBackgroundSpritesSetWhileHidden()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var background = Board.CurrentBackground;
            var view = Resources.FindObjectsOfTypeAll<BallShoot_BackgroundView>().Single(v => v.BallShoot_Background == background);
            // The background is hidden first, then given new sprites; its layer must stay
            // inactive.
            background.Display = false;
            background.Sprites = new System.Collections.Generic.List<Sprite>(background.Sprites);
            Assert.False(view.BgLayer.gameObject.activeSelf);

            // Initialising the board with no save must leave every spawner inactive.
            Board.ExecuteGB_Init(null);
            Assert.DoesNotContain(Board.Spawners, s => s.Active);
        }

        [Fact]
        public void HandHint_ShowsOnFirstLevelOnce_UntilTheFirstAim()
        {
            using var h = new GameHarness();
            h.StartLevel();
            Assert.True(Gunner.Instruction);
            Assert.Contains("HandHint", h.Screen);
            // The drag, not the press, must clear the hand hint.
            h.Do("press " + XY(WallShot));
            h.Do("drag 2 -3");
            Assert.False(Gunner.Instruction);
            Assert.DoesNotContain("HandHint", h.Screen);
            h.Do("release 2 -3");

            // Escape leaves the level; starting it again must not show the hint, since it shows
            // only once.
            h.Do("key escape");
            h.StartLevel();
            Assert.False(Gunner.Instruction);
            Assert.DoesNotContain("HandHint", h.Screen);
        }
    }
}
