using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the MyAudioServiceTestViewModel. You can override this class and add any functionality that you'd like.
    /// </summary>
    public class MyAudioServiceTestController : MyAudioServiceTestControllerBase
    {
        public override void InitializeMyAudioServiceTest(MyAudioServiceTestViewModel viewModel)
        {
            base.InitializeMyAudioServiceTest(viewModel);
        }
    }
}
