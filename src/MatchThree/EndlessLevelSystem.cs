using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Level system of the endless game. Init indexes every category of the groups by its index in
    /// its group (Categories; the endless game uses group 0, so a later group's category with the
    /// same index is skipped). CurrentLevelGroups are the categories in play and DescriptorSelector
    /// chooses the level among one category's levels; level ids run on past a category's last
    /// level (see LevelDescriptorSelector).
    /// </summary>
    public class EndlessLevelSystem : LevelSystemBase
    {
        public Dictionary<int, SortedDictionary<int, LevelDescriptor>> Categories = new Dictionary<int, SortedDictionary<int, LevelDescriptor>>();
        public HashSet<int> CurrentLevelGroups = new HashSet<int>();
        public LevelDescriptorSelector DescriptorSelector;

        public EndlessLevelSystem(IEnumerable<CategoryGroup> categoryGroups) : base(categoryGroups == null ? null : categoryGroups as List<CategoryGroup> ?? categoryGroups.ToList())
        {
        }

        public override void Init()
        {
            // Only logs a missing list; Init does not throw or stop here.
            if (CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroup");
            }

            Categories.Clear();
            for (var g = 0; CategoryGroups != null && g < CategoryGroups.Count; g++)
            {
                for (var c = 0; CategoryGroups[g] != null && c < CategoryGroups[g].Categories.Count; c++)
                {
                    var category = CategoryGroups[g].Categories[c];
                    if (category == null || Categories.ContainsKey(c)) continue;
                    var levels = new SortedDictionary<int, LevelDescriptor>();
                    var list = category.Levels;
                    for (var l = 0; list != null && l < list.Count; l++)
                    {
                        levels[l] = new LevelDescriptor { GroupId = g, CategoryId = c, LevelId = l, Descriptor = list[l] };
                    }
                    Categories[c] = levels;
                }
            }
            CurrentLevelGroups = new HashSet<int>(Categories.Keys);
            DescriptorSelector = Categories.Count > 0 ? GetSelectByCategory(Categories.Keys.Min()) : null;
            return;
        }

        public LevelDescriptorSelector GetSelectByCategory(int categoryId)
        {
            SortedDictionary<int, LevelDescriptor> levels;
            Categories.TryGetValue(categoryId, out levels);
            return new LevelDescriptorSelector { CategoryId = categoryId, Levels = levels };
        }

        /// <summary>
        /// A new game over every category, from the first level of the first one.
        /// </summary>
        public virtual void NewGame()
        {
            Init();
            if (DescriptorSelector != null && DescriptorSelector.Select(0))
            {
                OnChangeLevel(LevelDirection.Replay);
            }
        }

        /// <summary>
        /// A new game from a save: only the save's category is played, from the save's level.
        /// </summary>
        public virtual void NewGame(GameSaveBase gameSave)
        {
            if (gameSave == null || gameSave.BaseStats == null)
            {
                NewGame();
                return;
            }
            CurrentLevelGroups = new HashSet<int> { gameSave.BaseStats.CategoryId };
            DescriptorSelector = GetSelectByCategory(gameSave.BaseStats.CategoryId);
            if (DescriptorSelector.Select(gameSave.BaseStats.LevelId))
            {
                OnChangeLevel(LevelDirection.Replay);
            }
        }

        /// <summary>
        /// Moves the selection (Next and Previous by one level id; Current and Replay keep it) and
        /// makes the selected level current. False when there is no level to move to.
        /// </summary>
        public virtual bool OnChangeLevel(LevelDirection levelDirection)
        {
            if (DescriptorSelector == null || DescriptorSelector.SelectedLevel == null) return false;
            if (levelDirection == LevelDirection.Next && !DescriptorSelector.Select(DescriptorSelector.SelectedLevelId + 1)) return false;
            if (levelDirection == LevelDirection.Previous && !DescriptorSelector.Select(DescriptorSelector.SelectedLevelId - 1)) return false;
            CurrentLevel = LevelOf(DescriptorSelector.SelectedLevelId);
            return CurrentLevel != null;
        }

        public override void OnCurrentLevelChanged(uFrameLevel uFrameLevel)
        {
            NextLevel = uFrameLevel == null ? null : LevelOf(uFrameLevel.LevelId + 1);
            PreviousLevel = uFrameLevel == null ? null : LevelOf(uFrameLevel.LevelId - 1);
        }

        /// <summary>
        /// Selects levelId in categoryId when that category is in play (CurrentLevelGroups), else
        /// in the category already selected; the endless game always asks for group 0.
        /// </summary>
        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            if (Categories.Count == 0) Init();
            if (DescriptorSelector == null || (DescriptorSelector.CategoryId != categoryId && CurrentLevelGroups.Contains(categoryId)))
            {
                DescriptorSelector = GetSelectByCategory(categoryId);
            }
            if (!DescriptorSelector.Select(levelId)) return false;
            return OnChangeLevel(LevelDirection.Current);
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            return OnChangeLevel(levelDirection);
        }

        private uFrameLevel LevelOf(int levelId)
        {
            var level = DescriptorSelector == null ? null : DescriptorSelector.Get(levelId);
            if (level == null) return null;
            return new uFrameLevel { GroupId = level.GroupId, CategoryId = level.CategoryId, LevelId = levelId, Descriptor = level.Descriptor };
        }
    }
}
