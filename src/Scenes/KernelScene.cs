namespace MatchThree.Scenes
{
    /// <summary>The kernel scene: uFrameKernel with the system loaders and services under it.</summary>
    public static class KernelSceneLayout
    {
        public static void Build()
        {
        }
    }
}
