using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// A level of an endless category: its group, category and index there, and the level itself
    /// in Descriptor.
    /// </summary>
    public class LevelDescriptor : uFrameLevel
    {
    }

    /// <summary>
    /// Chooses the level to play among one category's levels (Levels, by level index). Endless
    /// play numbers its levels on past the last one: a level id beyond the last index plays the
    /// category's levels again from the first (with 5 levels, id 7 plays level 2).
    /// </summary>
    public class LevelDescriptorSelector
    {
        public int CategoryId;
        public SortedDictionary<int, LevelDescriptor> Levels;
        public int SelectedLevelId;
        public LevelDescriptor SelectedLevel;

        public LevelDescriptor Get(int levelId)
        {
            if (Levels == null || Levels.Count == 0 || levelId < 0) return null;
            LevelDescriptor level;
            if (Levels.TryGetValue(levelId, out level)) return level;
            return Levels.Values.ElementAt(levelId % Levels.Count);
        }

        public bool Select(int levelId)
        {
            var level = Get(levelId);
            if (level == null) return false;
            SelectedLevelId = levelId;
            SelectedLevel = level;
            return true;
        }
    }
}
