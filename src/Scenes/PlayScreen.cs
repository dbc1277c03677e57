using UnityEngine;

namespace MatchThree.Scenes
{
    /// <summary>The play screen (game root, board, gunner, spawners), the view prefabs and the pools.</summary>
    public static class PlayLayout
    {
        public static void BuildKernelParts(BallShootGameService game, AdvancedPoolManager pools)
        {
        }

        public static void BuildPlayScreen(Transform screens, Transform canvas)
        {
        }
    }
}
