using UnityEngine;

namespace MatchThree.Scenes
{
    /// <summary>The game's level data (scene objects in Unity): category groups, categories, levels and their paths.</summary>
    public static class LevelData
    {
        public static void Build(LevelManagerService service)
        {
        }
    }
}
