using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Level-select root of the ball-shoot game. Categories are filled by the inherited
    /// LevelSelectRootController.InitCategories.
    /// </summary>
    public class BallShootLevelRootController : BallShootLevelRootControllerBase
    {
        public override void InitializeBallShootLevelRoot(BallShootLevelRootViewModel viewModel)
        {
            base.InitializeBallShootLevelRoot(viewModel);
        }
    }
}
