namespace MatchThree.Scenes
{
    /// <summary>The service test scene: sub-screens that try each service, and the on-screen log.</summary>
    public static class ServiceTestSceneLayout
    {
        public static void Build()
        {
        }
    }
}
