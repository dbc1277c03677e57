namespace MatchThree
{
    /// <summary>
    /// The service test system's loader, placed on the kernel beside the other loaders.
    /// </summary>
    public class MyServiceSystemLoader : MyServiceSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
