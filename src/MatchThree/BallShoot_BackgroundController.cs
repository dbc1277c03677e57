using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// The slide in and out of a background is done by BallShoot_BackgroundView, which subscribes
    /// to both commands; the controller adds nothing to them.
    /// </summary>
    public class BallShoot_BackgroundController : BallShoot_BackgroundControllerBase
    {
        public override void InitializeBallShoot_Background(BallShoot_BackgroundViewModel viewModel)
        {
            base.InitializeBallShoot_Background(viewModel);
        }

        public override void BS_BgMoveOut(BallShoot_BackgroundViewModel viewModel)
        {
            base.BS_BgMoveOut(viewModel);
        }

        public override void BS_BgMoveIn(BallShoot_BackgroundViewModel viewModel, bool arg)
        {
            base.BS_BgMoveIn(viewModel, arg);
        }
    }
}
