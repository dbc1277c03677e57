namespace MatchThree.Scenes
{
    /// <summary>The main menu scene: canvas, main-menu root view, sub-screens, popups.</summary>
    public static class MainMenuSceneLayout
    {
        public static void Build()
        {
        }
    }
}
