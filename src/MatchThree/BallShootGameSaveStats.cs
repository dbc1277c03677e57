namespace MatchThree
{
    using System;

    /// <summary>
    /// Stats of an endless ball-shoot game: StartScore is the total the next level starts from and
    /// Difficulty picks its start level.
    /// </summary>
    [Serializable]
    public class BallShootGameSaveStats : GameSaveStatsBase
    {
        public int StartScore;

        public int Difficulty;
    }
}
