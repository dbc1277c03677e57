using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the MyServiceRootViewModel. You can override this class and add any functionality that you'd like.
    /// </summary>
    public class MyServiceRootController : MyServiceRootControllerBase
    {
        public override void InitializeMyServiceRoot(MyServiceRootViewModel viewModel)
        {
            base.InitializeMyServiceRoot(viewModel);
        }
    }
}
