namespace MatchThree.Scenes
{
    /// <summary>The intro scene: shows the title, then hands over to the main menu.</summary>
    public static class IntroSceneLayout
    {
        public static void Build()
        {
        }
    }
}
