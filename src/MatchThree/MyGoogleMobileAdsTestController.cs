using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the MyGoogleMobileAdsTestViewModel. You can override this class and add any functionality that you'd like.
    /// </summary>
    public class MyGoogleMobileAdsTestController : MyGoogleMobileAdsTestControllerBase
    {
        public override void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
        {
            base.InitializeMyGoogleMobileAdsTest(viewModel);
        }
    }
}
