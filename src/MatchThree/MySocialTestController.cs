using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the MySocialTestViewModel. You can override this class and add any functionality that you'd like.
    /// </summary>
    public class MySocialTestController : MySocialTestControllerBase
    {
        public override void InitializeMySocialTest(MySocialTestViewModel viewModel)
        {
            base.InitializeMySocialTest(viewModel);
        }
    }
}
