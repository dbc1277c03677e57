/*
 * Navigates the standard levels, which are addressed by group index, category index and level
 * index into the CategoryGroups list. SetCurrentLevel picks a level either by explicit indices or
 * by moving to a cached neighbour, and OnCurrentLevelChanged rebuilds the NextLevel and
 * PreviousLevel neighbours from the category holding the given level. Neighbours never cross into
 * another category, so the last level of a category has no NextLevel and the first has no
 * PreviousLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MatchThree
{
    public class StandardLevelSystem : LevelSystemBase
    {
        public StandardLevelSystem(List<CategoryGroup> categoryGroups)
            : base(categoryGroups)
        {
        }

        public CategoryBase GetCategoryDescirptor(int groupId, int categoryId)
        {
            // Rejects negative indices and indices past the end of the group or category lists,
            // logging an error and returning null instead of indexing.
            if (CategoryGroups == null || groupId < 0 || categoryId < 0 || CategoryGroups.Count <= groupId || CategoryGroups[groupId].Categories.Count <= categoryId)
            {
                Debug.LogError("Not found descriptor");
                return null;
            }
           
            return CategoryGroups[groupId].Categories[categoryId];
        }

        public override void Init()
        {
            // Only logs the missing list; no state is set here.
            if (CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroups");
            }
        }

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            var category = CategoryGroups.GetCategoryDescriptor(currentLevel.GroupId, currentLevel.CategoryId);
            // With 10 levels in the category, LevelId 9 gives 10 >= 10 so NextLevel is null, while
            // LevelId 3 gives a NextLevel at index 4 with that level's descriptor.
            NextLevel = currentLevel.LevelId + 1 >= category.Levels.Count 
            ? null : new uFrameLevel { GroupId = currentLevel.GroupId, CategoryId = currentLevel.CategoryId, LevelId = currentLevel.LevelId+1 , Descriptor = category.Levels[currentLevel.LevelId + 1] };

            // Level 0 has no previous level; any higher LevelId points at the one before it in the
            // same category.
            PreviousLevel = currentLevel.LevelId <= 0 ? null : new uFrameLevel { GroupId = currentLevel.GroupId, CategoryId = currentLevel.CategoryId, LevelId = currentLevel.LevelId - 1, Descriptor = category.Levels[currentLevel.LevelId - 1] };
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // Each count check runs only after the one before it passes, so the indexing never
            // reads past a list end; on failure CurrentLevel is left unchanged and false is
            // returned.
            if (CategoryGroups.Count > groupId
                && CategoryGroups[groupId].Categories.Count > categoryId
                && CategoryGroups[groupId].Categories[categoryId].Levels.Count > levelId)
            {
                CurrentLevel = new uFrameLevel {GroupId = groupId, CategoryId = categoryId, LevelId = levelId, Descriptor = CategoryGroups.GetCategoryDescriptor(groupId, categoryId).Levels[levelId]};
                return true;
            }
            return false;
        }

        /// <summary>
        /// Next and Previous move only when the cached neighbour exists; Current and Replay never
        /// change anything and just report whether a current level is set.
        /// </summary>
        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            if (levelDirection == LevelDirection.Next)
            {
                if (NextLevel != null)
                {
                    // Takes the cached neighbour object itself, built by the last
                    // OnCurrentLevelChanged call.
                    CurrentLevel = NextLevel;
                    return true;
                }
                return false;
            }
            if (levelDirection == LevelDirection.Previous)
            {
                if (PreviousLevel != null)
                {
                    CurrentLevel = PreviousLevel;
                    return true;
                }
                return false;
            }
            if (levelDirection == LevelDirection.Current || levelDirection == LevelDirection.Replay)
            {
                if (CurrentLevel != null)
                {
                    return true;
                }
                return false;
            }
            // Any other direction value counts as a failed move.
            return false;
        }
    }
}
