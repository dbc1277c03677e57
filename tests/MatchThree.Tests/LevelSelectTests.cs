/*
 * Drives category select and level select as the player does, through GameHarness commands, on
 * level records written straight into the game's database. WithSavedStars boots once so that the
 * database connection exists, inserts one row per level, then restarts so the menus read those
 * rows. The tests check unlock rules and popup texts, star totals, slot states and listings, and
 * which level a slot starts. The last test checks that category setup skips a null entry and still
 * fills the entry after it.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Jobs 3 and 4: category select and level select, on progress saved in the database.</summary>
    public class LevelSelectTests
    {
        /// <summary>
        /// A property, not a field, so every read goes to the service's current instance after a
        /// boot.
        /// </summary>
        static MainMenuRootViewModel Root => MainMenuService.Instance.MainMenuRoot;

        /// <summary>Boots once, stores level records (group 0, category 0 "Meadow") in the game's database, and restarts on them.</summary>
        static GameHarness WithSavedStars(params int[] starsPerLevel)
        {
            var h = new GameHarness();
            // Array position is the level id: WithSavedStars(3, 2) writes level 0 with 3 stars and
            // level 1 with 2.
            using (var db = SQLiteManagerService.Instance.Connection())
                for (int level = 0; level < starsPerLevel.Length; level++)
                    db.Insert(new PlayerLevelData { GroupId = 0, CategoryId = 0, LevelId = level, nStar = starsPerLevel[level], nMoves = 10 });
            h.Restart();
            return h;
        }

        /// <summary>The screen listing's lines of the object named name and its children, joined by " | ".</summary>
        static string Listed(string screen, string name)
        {
            var lines = screen.Split('\n');
            // The trailing space keeps "Level_1" from matching "Level_10".
            int start = System.Array.FindIndex(lines, l => l.TrimStart().StartsWith(name + " "));
            if (start < 0) return null;
            // The indent width of the found line; the following lines indented deeper are its
            // children, and the first line at that depth or less ends the block.
            int depth = lines[start].Length - lines[start].TrimStart().Length;
            var own = lines.Skip(start + 1).TakeWhile(l => l.Length - l.TrimStart().Length > depth).Select(l => l.Trim());
            return string.Join(" | ", new[] { lines[start].Trim() }.Concat(own));
        }

        /// <summary>
        /// Looks up by Id rather than by position in group 0.
        /// </summary>
        static CategoryViewModel Category(int id) =>
            LevelManagerService.Instance.LevelSelectRoot.CategoryGroups[0].Categories.First(c => c.Id == id);

        [Fact]
        public void CategorySelect_UnlockedOpensLevels_LockedShowsUnlockPopup_CountsStars()
        {
            // Meadow (open to all) has 5 stars over 2 of its 4 levels: Canyon (previous finished) and Volcano (6 stars) stay locked.
            using var h = WithSavedStars(3, 2);
            h.Do("click Category");
            Assert.Equal(typeof(CategorySelectScreenViewModel), Root.CurrentScreenType);
            // 3 + 2 saved stars give a total of 5.
            Assert.Contains("TotalStars \"Stars: 5\"", h.Screen);
            Assert.Equal(new[] { true, false, false }, new[] { Category(0).IsUnlocked, Category(1).IsUnlocked, Category(2).IsUnlocked });

            // A locked category opens a popup and the screen stays on category select.
            h.Do("click Category_1");
            h.Do("wait 0.5");
            Assert.Equal(PopupEnum.CategoryUnlock, PopupManager.Instance.CurrentPopup);
            Assert.Equal("Finish Meadow to unlock this category", UnlockPopupController.Instance.TxtMessage.text);
            h.Do("click Close");
            // Waits for the popup to close before the next click.
            h.Do("wait 1");
            h.Do("click Category_2");
            h.Do("wait 0.5");
            // The popup shows the stars collected against the stars needed.
            Assert.Equal("Collect 6 stars to unlock this category (5/6)", UnlockPopupController.Instance.TxtMessage.text);
            Assert.Equal(typeof(CategorySelectScreenViewModel), Root.CurrentScreenType);
            h.Do("click Close");
            h.Do("wait 1");

            h.Do("click Category_0");
            h.Do("wait 0.5");
            Assert.Equal(typeof(LevelSelectScreenViewModel), Root.CurrentScreenType);
            Assert.Same(Category(0), LevelManagerService.Instance.CurrentCategory);
            Assert.Contains("CategoryStars \"Stars: 5/4\"", h.Screen);
        }

        [Fact]
        public void LevelSelect_SlotsShowSavedProgress_PlayableSlotStartsItsLevel()
        {
            // Meadow's levels unlock one after another; 6 stars also open Volcano, whose levels are all open.
            using var h = WithSavedStars(3, 3);
            var started = new List<uFrameLevel>();
            // Records every level that a StartLevelCommand carries.
            uFrameKernel.EventAggregator.GetEvent<StartLevelCommand>().Subscribe(c => started.Add(c.Input));
            h.Do("click Category");
            h.Do("click Category_0");
            h.Do("wait 0.5");

            // The collection is kept, not a copy, so the later reads for Volcano expect this same
            // collection to be refilled.
            IEnumerable<LevelSlotViewModel> slots = LevelManagerService.Instance.LevelSelectRoot.Pages[0].LevelSlots;
            // Levels 0 and 1 have records, level 2 is next to play, and level 3 waits for it.
            Assert.Equal(new[] { LevelSlotState.Passed, LevelSlotState.Passed, LevelSlotState.Indicated, LevelSlotState.Locked },
                slots.Take(4).Select(s => s.State));
            var screen = h.Screen;
            Assert.Equal("Level_1 [button] | Number \"1\" | Star_1 | Star_2 | Star_3 | Passed", Listed(screen, "Level_1"));
            Assert.Equal("Level_2 [button] | Number \"2\" | Star_1 | Star_2 | Star_3 | Passed", Listed(screen, "Level_2"));
            Assert.Equal("Level_3 [button] | Number \"3\" | Indicated", Listed(screen, "Level_3"));
            Assert.Equal("Level_4 [button] (disabled) | Number \"4\" | Locked", Listed(screen, "Level_4"));
            // Meadow lists only four slots.
            Assert.DoesNotContain("Level_5", screen);
            // A disabled button refuses the click, so no level starts.
            Assert.Equal("no active button Level_4", h.Do("click Level_4"));
            Assert.Empty(started);

            h.Do("click Home");
            h.Do("click Category");
            h.Do("click Category_2");
            h.Do("wait 0.5");
            // Volcano's slots are open without any records.
            Assert.Equal(Enumerable.Repeat(LevelSlotState.Unlocked, 3), slots.Take(3).Select(s => s.State));
            Assert.Equal("Level_2 [button] | Number \"2\" | Unlocked", Listed(h.Screen, "Level_2"));
            Assert.Null(Listed(h.Screen, "Level_4"));
            Assert.Equal("clicked Level_2", h.Do("click Level_2"));
            var level = Assert.Single(started);
            // The button label is one-based and the level id zero-based: Level_2 in category 2 is
            // LevelId 1.
            Assert.Equal((0, 2, 1), (level.GroupId, level.CategoryId, level.LevelId));
            Assert.Same(((BallShootCategory)LevelManagerService.Instance.StandardCategoryGroups[0].Categories[2]).GameLevels[1], level.Descriptor);
        }

        [Fact]
        public void InitCategories_ANewGroupWithANullCategory_StillFillsTheCategoryAfterIt()
        {
            using var h = new GameHarness();
            var meadow = LevelManagerService.Instance.StandardCategoryGroups[0].Categories[0];
            // A new group whose first category is null and whose second is Meadow, then the
            // categories are rebuilt.
            var extra = new GameObject("Extra").AddComponent<CategoryGroup>();
            extra.Categories = new List<CategoryBase> { null, meadow };
            LevelManagerService.Instance.StandardCategoryGroups.Add(extra);
            Object.FindObjectOfType<LevelSelectRootView>().ExecuteInitCategories();

            var categories = LevelManagerService.Instance.LevelSelectRoot.CategoryGroups[1].Categories;
            // The null entry gives an inactive slot but does not stop the next one from filling.
            Assert.False(categories[0].Active);
            Assert.True(categories[1].Active);
            Assert.Same(meadow, categories[1].Descriptor);
        }
    }
}
