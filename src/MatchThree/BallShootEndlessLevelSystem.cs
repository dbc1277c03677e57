/*
 * Runs endless mode for the ball game. A run starts from one of the service's endless start saves,
 * picked by difficulty, and the saved level within that save's category is selected and then
 * replayed.
 */
using Facebook.Unity;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    public class BallShootEndlessLevelSystem : EndlessLevelSystem
    {
        public int Dificulty
        {
            set
            {
                // Only in-range values start a game. A negative value passes the Count check and
                // is clamped to index 0, while a value at or above Count changes nothing.
                if (BallShootGameService.Instance.EndlessStartLevels != null && BallShootGameService.Instance.EndlessStartLevels.Count > value)
                {
                    NewGame(BallShootGameService.Instance.EndlessStartLevels[Mathf.Max(value, 0)]);
                }
            }
        }

        public BallShootEndlessLevelSystem(IEnumerable<CategoryGroup> managerEndlessCategoryGroups) : base(managerEndlessCategoryGroups)
        {
        }
        

        public override void NewGame()
        {
            NewGame(BallShootGameService.Instance.EndlessStartLevels[0]);
        }

        public override void NewGame(GameSaveBase gameSave)
        {
            var ballShootSave = gameSave as BallShootGameSaveBase;
            var stats = ballShootSave.GameSaveStats;

            CurrentLevelGroups = new HashSet<int>() { stats.CategoryId };

            DescriptorSelector = GetSelectByCategory(stats.CategoryId);


            SortedDictionary<int, LevelDescriptor> levels;
            if ((Categories.TryGetValue(stats.CategoryId, out levels)))
            {
                // When the saved level is missing, this falls back to the first key, which is the
                // lowest id because the dictionary is sorted. If the category itself is missing,
                // only the group and the selector change.
                var indexLevelId = levels.ContainsKey(stats.LevelId) ? stats.LevelId : levels.Keys.FirstOrDefault();
                var level = levels[indexLevelId];
                DescriptorSelector.SelectedLevelId = indexLevelId;
                DescriptorSelector.SelectedLevel = level;
                OnChangeLevel(LevelDirection.Replay);
            }


        }
    }
}
