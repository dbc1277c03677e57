using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the MyGameServiceTestViewModel. You can override this class and add any functionality that you'd like.
    /// </summary>
    public class MyGameServiceTestController : MyGameServiceTestControllerBase
    {
        public override void InitializeMyGameServiceTest(MyGameServiceTestViewModel viewModel)
        {
            base.InitializeMyGameServiceTest(viewModel);
        }
    }
}
