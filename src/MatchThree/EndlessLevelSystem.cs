using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class EndlessLevelSystem : LevelSystemBase
    {
        public EndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        public override void Init()
        {
            // Only logs a missing list; Init does not throw or stop here.
            if (CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroup");
            }

            return;
        }

        public override void OnCurrentLevelChanged(uFrameLevel uFrameLevel)
        {
        }

                /// <summary>
                /// Always returns false, so the endless system never accepts a direct level choice.
                /// </summary>
                public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            return false;
        }

        /// <summary>
        /// Always returns false here as well; stepping to another level is not taken by this
        /// system.
        /// </summary>
        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            return false;
        }
    }
}
