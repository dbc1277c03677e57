using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Base of the game service (leaderboard). It only forwards Setup to the kernel base.
    /// </summary>
    public class MyGameServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
