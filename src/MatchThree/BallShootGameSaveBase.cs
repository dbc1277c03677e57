namespace MatchThree
{
    /// <summary>
    /// A ball-shoot save. GameSaveStats is BaseStats typed as BallShootGameSaveStats; setting either
    /// sets both.
    /// </summary>
    public abstract class BallShootGameSaveBase : GameSaveBase
    {
        protected BallShootGameSaveBase(string playerPrefKey) : base(playerPrefKey)
        {
        }

        public BallShootGameSaveStats GameSaveStats
        {
            get { return BaseStats as BallShootGameSaveStats; }
            set { BaseStats = value; }
        }
    }
}
