/*
 * Plays levels to their ends through the harness and checks what is saved: star records in the
 * SQLite table, level slot and category states, the arcade save in player preferences and the best
 * score. A win is forced by scoring the missing points with the game's scoring command and then
 * firing at the chain front, whose hit checks the target. A loss comes from waiting until the
 * chain reaches the hole and the expected popup shows. Restart between phases checks that state is
 * read back from the database and preferences. The last tests call the level systems and the
 * endless level manager directly to check how next, previous and replay move through the levels.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Jobs 9, 10, 11 and 12: the end of a level and saved progress, replay and next, the endless (arcade) game, the
    /// extra life for an ad, pause and resume; and the level choice under them.
    /// </summary>
    public class ProgressTests
    {
        /// <summary>
        /// Each property reads through the singletons on every access, so it follows the objects of
        /// the current harness run.
        /// </summary>
        static BallShootGameService Game => BallShootGameService.Instance;
        static BallShoot_GameRootViewModel Root => Game.GameRoot;
        static BallShoot_GameBoardViewModel Board => Game.GameBoard;
        static BallShoot_GunnerViewModel Gunner => Board.Gunner;
        static BallShoot_SpawnerViewModel Chain => Board.Spawners.First(s => s.Active);
        static LevelManagerService Levels => LevelManagerService.Instance;
        static PopupEnum Popup => PopupManager.Instance.CurrentPopup;
        /// <summary>
        /// Preference key of the arcade save; its JSON holds the StartScore checked after an arcade
        /// win.
        /// </summary>
        const string ArcadeKey = "BallShootGameArcade_0";

        static string XY(Vector3 p) => p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The bursts up to the target score are scored (the game's scoring command), then a shot into the chain:
        /// the hit checks the target and wins the level.
        /// </summary>
        static void WinByTheNextHit(GameHarness h)
        {
            // Adds exactly the missing points, e.g. target 150 with score 40 scores 110, so the
            // very next hit meets the target.
            Root.ExecuteGameRoot_Scoring(Root.LevelDescriptor.TargetScore - Root.Score);
            // The chain front is the last ball and the first one a straight shot reaches.
            var front = Chain.CurrentBalls.Last().View.transform.position;
            h.Do("press " + XY(front));
            h.Do("release " + XY(front));
            // Polls up to 5 s for the Win popup, then waits 0.5 s for its show transition.
            for (int i = 0; i < 50 && Popup != PopupEnum.Win; i++) h.Do("wait 0.1");
            Assert.Equal(PopupEnum.Win, Popup);
            h.Do("wait 0.5");
        }

        /// <summary>Lets the chain run into the hole.</summary>
        static void LoseToTheHole(GameHarness h, PopupEnum expected)
        {
            // Up to 300 waits of 0.5 s, 150 s of game time, for the chain to reach the hole.
            for (int i = 0; i < 300 && Popup != expected; i++) h.Do("wait 0.5");
            Assert.Equal(expected, Popup);
            h.Do("wait 0.5");
        }

        /// <summary>
        /// The front's interval is its progress along the path; it rises while the chain moves and
        /// is frozen while paused.
        /// </summary>
        static float FrontInterval => Chain.CurrentBalls.Last().Interval;

        static List<PlayerLevelData> Records()
        {
            // ToList reads every row before the using block disposes the connection.
            using var db = SQLiteManagerService.Instance.Connection();
            return db.Table<PlayerLevelData>().ToList();
        }

        /// <summary>
        /// States of the first count slots on the first level-select page, in slot order.
        /// </summary>
        static List<LevelSlotState> SlotStates(int count) =>
            Levels.LevelSelectRoot.Pages[0].LevelSlots.Take(count).Select(s => s.State).ToList();

        [Fact]
        public void WonLevel_ShowsWinPopup_SavesItsStars_UnlocksTheNext_AlsoAfterRestart()
        {
            using var h = new GameHarness();
            h.StartLevel();
            WinByTheNextHit(h);
            Assert.Contains("WinPopup", h.Screen);
            // Exactly one record after the first win: group 0, category 0, level 0, with 3 stars.
            var record = Assert.Single(Records());
            Assert.Equal((0, 0, 0, 3), (record.GroupId, record.CategoryId, record.LevelId, record.nStar));

            Assert.Equal("clicked WinLevels", h.Do("click WinLevels"));
            h.Do("wait 1");
            Assert.Equal(typeof(LevelSelectScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            Assert.Equal(PopupEnum.None, Popup);
            // The won level is passed, the next one is indicated and the one after stays locked.
            Assert.Equal(new[] { LevelSlotState.Passed, LevelSlotState.Indicated, LevelSlotState.Locked }, SlotStates(3));

            // After a restart the stars and slot states must come back from the database, and the
            // category screens must show them.
            h.Restart();
            h.Do("click Category");
            Assert.Contains("TotalStars \"Stars: 3\"", h.Screen);
            h.Do("click Category_0");
            h.Do("wait 0.5");
            Assert.Equal(3, Levels.LevelSelectRoot.Pages[0].LevelSlots[0].nStar);
            Assert.Equal(new[] { LevelSlotState.Passed, LevelSlotState.Indicated, LevelSlotState.Locked }, SlotStates(3));
            Assert.Contains("CategoryStars \"Stars: 3/4\"", h.Screen);
        }

        [Fact]
        public void EscapeOnTheGameOverPopup_ReturnsToTheMenu()
        {
            using var h = new GameHarness();
            h.StartLevel();
            LoseToTheHole(h, PopupEnum.GameOver);
            h.Do("key escape");
            h.Do("wait 1");
            Assert.Equal(typeof(MenuScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            Assert.Equal(PopupEnum.None, Popup);
        }

        [Fact]
        public void LostLevel_ShowsGameOver_Replay_ThenWinPopupNext_PlaysTheNextLevel()
        {
            using var h = new GameHarness();
            h.StartLevel();
            LoseToTheHole(h, PopupEnum.GameOver);
            // A loss stores no record.
            Assert.Empty(Records());
            var screen = h.Screen;
            // Level mode offers Replay, while NewGame belongs to the arcade game over.
            Assert.Contains("Replay [button]", screen);
            Assert.DoesNotContain("NewGame", screen);

            h.Do("click Replay");
            h.WaitReady();
            Assert.Equal(PopupEnum.None, Popup);
            // Replay restarts level 0; Next from the Win popup then starts level 1, still in level
            // mode on the play screen.
            Assert.Equal(0, Levels.CurrentLevelSystem.CurrentLevel.LevelId);
            WinByTheNextHit(h);
            h.Do("click Next");
            h.WaitReady();
            Assert.Equal(1, Levels.CurrentLevelSystem.CurrentLevel.LevelId);
            Assert.Equal(GamePlayMode.Level, Root.PlayMode);
            Assert.Equal(typeof(PlayScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
        }

        [Fact]
        public void Arcade_WinMovesOnWithHigherDifficulty_ContinueAfterRestart_LossDeletesTheSave()
        {
            using var h = new GameHarness();
            // Play starts the endless game at level 0, difficulty 0.
            h.Do("click Play");
            h.WaitReady();
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.Equal((0, 0), (Root.LevelId, Root.Difficulty));

            WinByTheNextHit(h);
            // After the win the arcade moves on by itself; polls up to 5 s for the level id to
            // change.
            for (int i = 0; i < 50 && Root.LevelId == 0; i++) h.Do("wait 0.1");
            h.WaitReady();
            Assert.Equal((1, 1), (Root.LevelId, Root.Difficulty));
            // Arcade level 1 at difficulty 1 is taken from the second category's second level, and
            // the speed scale becomes 1.2.
            Assert.Same(((BallShootCategory)Levels.EndlessCategoryGroups[0].Categories[1]).GameLevels[1], Root.LevelDescriptor);
            Assert.Equal(1.2f, BallShootGameService.Instance.LevelSpeedScale);
            var total = Root.TotalScore;
            Assert.True(total >= 150, "total " + total);
            // The best score and the arcade save both carry the running total.
            Assert.Equal(total, PlayerPrefs.GetInt("Best"));
            Assert.Contains("\"StartScore\":" + total, PlayerPrefs.GetString(ArcadeKey));

            h.Restart();
            h.Do("click Continue");
            h.WaitReady();
            Assert.Equal((1, 1, total), (Root.LevelId, Root.Difficulty, Root.TotalScore));
            Assert.Same(((BallShootCategory)Levels.EndlessCategoryGroups[0].Categories[1]).GameLevels[1], Root.LevelDescriptor);

            // A loss offers an extra life, and the arcade save is already gone at that point.
            LoseToTheHole(h, PopupEnum.OfferExtraLife);
            Assert.False(PlayerPrefs.HasKey(ArcadeKey));
            // Declining leads to Game Over with NewGame offered, and the best score is kept.
            h.Do("click No");
            for (int i = 0; i < 100 && Popup != PopupEnum.GameOver; i++) h.Do("wait 0.1");
            Assert.Equal(PopupEnum.GameOver, Popup);
            Assert.Contains("NewGame [button]", h.Screen);
            Assert.Equal(total, PlayerPrefs.GetInt("Best"));

            h.Do("click NewGame");
            h.WaitReady();
            // NewGame restarts the arcade from level 0, difficulty 0 and a total of 0.
            Assert.Equal((0, 0, 0), (Root.LevelId, Root.Difficulty, Root.TotalScore));
        }

        [Fact]
        public void Arcade_MidLevelSave_ContinuesTheSameLevelAtItsDifficulty()
        {
            using var h = new GameHarness();
            h.Do("click Play");
            h.WaitReady();
            // A save taken mid-level must let Continue resume that same level at its difficulty
            // after a restart.
            Game.SaveGame();
            h.Restart();
            h.Do("click Continue");
            h.WaitReady();
            Assert.Equal((0, 0), (Root.LevelId, Root.Difficulty));
            Assert.Same(((BallShootCategory)Levels.EndlessCategoryGroups[0].Categories[0]).GameLevels[0], Root.LevelDescriptor);
        }

        [Fact]
        public void EndlessLevelManager_CopiesArcadeLevelsUpToAnIdAhead_RandomOnesToo()
        {
            using var h = new GameHarness();
            var group = Levels.EndlessCategoryGroups[0];
            var easy = (BallShootCategory)group.Categories[0];
            // The easy category's first level is swapped for a random clone, whose first spawner
            // has no ball list, so its copies can be counted.
            easy.GameLevels[0] = (BallShootLevel)easy.GameLevels[0].CloneAsRandom();
            // A manager with an empty level list, so every level it holds comes from
            // GetDescriptor.
            var manager = new EndlessLevelManager { EndlessCategoryGroup = group, Levels = new List<LevelBase>() };
            // A pass copies the first level of each of the three categories, so id 7 needs three passes.
            Assert.NotNull(manager.GetDescriptor(7));
            // Three passes of three categories give 9 levels, and the random clone is copied once
            // per pass, giving 3 copies.
            Assert.Equal(9, manager.Levels.Count);
            Assert.Equal(3, manager.Levels.Count(l => ((BallShootLevel)l).Spawners[0].Balls == null));
        }

        [Fact]
        public void EndlessGroupButton_PlaysTheArcadeGroup()
        {
            using var h = new GameHarness();
            h.Do("click Category");
            // The endless button on the category screen must register a click and start the arcade
            // group on the endless level system.
            Assert.Equal("clicked PlayEndless", h.Do("click PlayEndless"));
            h.WaitReady();
            Assert.Same(Levels.EndlessLevelSystem, Levels.CurrentLevelSystem);
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.Equal(typeof(PlayScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            Assert.Same(((BallShootCategory)Levels.EndlessCategoryGroups[0].Categories[0]).GameLevels[0], Root.LevelDescriptor);
        }

        [Fact]
        public void ExtraLife_YesShowsAnAd_TheChainMovesBackAndPlays_TimeOutEndsTheGame()
        {
            var log = new List<string>();
            var sink = Debug.Sink;
            // The capture also forwards each line to the previous sink, which is put back in
            // finally.
            Debug.Sink = line => { log.Add(line); sink(line); };
            try
            {
                using var h = new GameHarness();
                h.Do("click Play");
                h.WaitReady();
                LoseToTheHole(h, PopupEnum.OfferExtraLife);
                // The extra-life offer shows a countdown starting at 5.
                Assert.Contains("CountDown(Clone) \"5\"", h.Screen);
                var atHole = FrontInterval;
                h.Do("click Yes");
                // Yes shows a rewarded ad, then the chain moves back by more than 0.1 and play
                // resumes with the chain moving on.
                Assert.Contains("Advertisement shown: rewardedVideo", log);
                h.Do("wait 2");
                Assert.Equal(PopupEnum.None, Popup);
                Assert.True(FrontInterval < atHole - 0.1f, "moved back to " + FrontInterval);
                Assert.True(Gunner.IsPlaying);
                var back = FrontInterval;
                h.Do("wait 1");
                Assert.True(FrontInterval > back, "the chain does not move on");

                // The offer is made once a game: the next loss ends it (once); a new game offers again, and the offer times out.
                log.Clear();
                LoseToTheHole(h, PopupEnum.GameOver);
                // Single with a value requires exactly one game-lose analytics line for this loss.
                Assert.Single(log, "Analytics: game_lose_level {level=1}");
                h.Do("click NewGame");
                h.WaitReady();
                LoseToTheHole(h, PopupEnum.OfferExtraLife);
                log.Clear();
                // Waiting 7 s, past the 5 s countdown, times the offer out to Game Over, and a
                // video ad is logged.
                h.Do("wait 7");
                Assert.Equal(PopupEnum.GameOver, Popup);
                Assert.Contains("Advertisement shown: video", log);
            }
            finally { Debug.Sink = sink; }
        }

        [Fact]
        public void Pause_StopsChainAndGunner_ResumeStartsThem_AppPauseToo_BusyWhilePanelMoves()
        {
            using var h = new GameHarness();
            h.StartLevel();
            h.Do("click Pause");
            Assert.Equal(GameState.Pause, Root.State);
            // The panel is still moving in: the resume is dropped.
            Assert.True(Root.OnPauseBusy);
            // The Resume click comes while the pause panel is still busy, so the state stays
            // Pause.
            h.Do("click Resume");
            Assert.Equal(GameState.Pause, Root.State);
            h.Do("wait 0.5");
            Assert.False(Gunner.IsPlaying);
            Assert.Contains("PausePanel", h.Screen);
            var front = FrontInterval;
            h.Do("wait 1");
            // While paused, the chain front does not move.
            Assert.Equal(front, FrontInterval);

            h.Do("click Resume");
            Assert.Equal(GameState.Play, Root.State);
            h.Do("wait 1");
            Assert.True(Gunner.IsPlaying);
            Assert.True(FrontInterval > front);
            Assert.DoesNotContain("PausePanel", h.Screen);

            // An app pause also pauses the game; a click on Pause while paused then resumes play.
            h.Do("app pause");
            Assert.Equal(GameState.Pause, Root.State);
            h.Do("wait 0.5");
            front = FrontInterval;
            h.Do("click Pause");
            h.Do("wait 0.5");
            Assert.Equal(GameState.Play, Root.State);
            Assert.True(FrontInterval > front);
        }

        [Fact]
        public void WinningTheLastLevel_FinishesTheCategory_UnlocksTheNextCategory()
        {
            // The harness is not in a using block yet, because Restart must reload the records
            // inserted below; the using block below still disposes it.
            var h = new GameHarness();
            // Levels 0 to 2 of category 0 are stored as passed with 1 star each.
            using (var db = SQLiteManagerService.Instance.Connection())
                for (int level = 0; level < 3; level++)
                    db.Insert(new PlayerLevelData { GroupId = 0, CategoryId = 0, LevelId = level, nStar = 1, nMoves = 0 });
            h.Restart();
            using (h)
            {
                // Level_4 is level id 3, the last of the category, since Next fails after it in
                // the level-choice test.
                h.StartLevel("Level_4");
                WinByTheNextHit(h);
                Assert.Equal("clicked WinLevels", h.Do("click WinLevels"));
                h.Do("wait 1");
                h.Do("click Home");
                h.Do("click Category");
                Assert.Equal(typeof(CategorySelectScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
                var categories = Levels.LevelSelectRoot.CategoryGroups[0].Categories;
                // Winning the last level finishes category 0 and unlocks categories 1 and 2.
                Assert.True(categories.First(c => c.Id == 0).Finished);
                Assert.True(categories.First(c => c.Id == 1).IsUnlocked);
                // 1 + 1 + 1 + 3 stars: Volcano asks for 6.
                Assert.True(categories.First(c => c.Id == 2).IsUnlocked);
            }
        }

        [Fact]
        public void LevelChoice_NextPreviousReplay_StandardStaysInTheCategory_EndlessRunsOn()
        {
            using var h = new GameHarness();
            var standard = Levels.StandardLevelSystem;
            var meadow = Levels.StandardCategoryGroups[0].Categories[0].Levels;
            // SetCurrentLevel takes group, category and level ids and returns whether the move
            // succeeded.
            Assert.True(standard.SetCurrentLevel(0, 0, 2));
            Assert.True(standard.SetCurrentLevel(LevelDirection.Replay));
            Assert.Equal(2, standard.CurrentLevel.LevelId);
            Assert.True(standard.SetCurrentLevel(LevelDirection.Next));
            Assert.Same(meadow[3], standard.CurrentLevel.Descriptor);
            // The standard system stays in its category: Next from the last level, Previous from
            // level 0 and a level id past the end all fail.
            Assert.False(standard.SetCurrentLevel(LevelDirection.Next));
            Assert.True(standard.SetCurrentLevel(0, 0, 0));
            Assert.False(standard.SetCurrentLevel(LevelDirection.Previous));
            Assert.False(standard.SetCurrentLevel(0, 0, 4));

            var endless = Levels.EndlessLevelSystem;
            var arcade = Levels.EndlessCategoryGroups[0].Categories[0].Levels;
            // The endless system runs on past a category's end: id 3 reuses the category's first
            // level, and Previous goes back to its third.
            Assert.True(endless.SetCurrentLevel(0, 0, 2));
            Assert.True(endless.SetCurrentLevel(LevelDirection.Next));
            Assert.Equal(3, endless.CurrentLevel.LevelId);
            Assert.Same(arcade[0], endless.CurrentLevel.Descriptor);
            Assert.True(endless.SetCurrentLevel(LevelDirection.Replay));
            Assert.Equal(3, endless.CurrentLevel.LevelId);
            Assert.True(endless.SetCurrentLevel(LevelDirection.Previous));
            Assert.Same(arcade[2], endless.CurrentLevel.Descriptor);
            Assert.True(endless.SetCurrentLevel(0, 0, 0));
            // Previous from level 0 fails in the endless system too.
            Assert.False(endless.SetCurrentLevel(LevelDirection.Previous));
        }
    }
}
