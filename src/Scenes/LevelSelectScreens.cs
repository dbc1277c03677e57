using UnityEngine;

namespace MatchThree.Scenes
{
    /// <summary>The category-select and level-select screens of the main menu scene.</summary>
    public static class LevelSelectLayout
    {
        public static void BuildScreens(Transform screens)
        {
        }
    }
}
