namespace MatchThree
{
    /// <summary>
    /// Adds nothing to the base loader; Load only forwards to MainMenuSystemLoaderBase.
    /// </summary>
    public class MainMenuSystemLoader : MainMenuSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
