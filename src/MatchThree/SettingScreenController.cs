using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the SettingScreenViewModel. You can override this class and add any functionality that you'd like.
    /// Any class that inherits from the uFrameControllerBase may use Dependency Injection.  For more information about DI please see
    /// http://strangeioc.github.io/strangeioc/usage.html#using-dependency-injection  You can publish/subscribe to signals
    /// with the Publish and Subscribe methods.  Events can be listened to either with the methods here or in the view model.
    /// </summary>
    public class SettingScreenController : SettingScreenControllerBase
    {
        /// <summary>
        /// Initializes the SettingScreen when the viewmodel is "Ready()"
        /// This is a good place to put start up code or to store off a reference to the view model for later use.
        /// </summary>
        /// <param name="viewModel">The viewModel that was just readied</param>
        public override void InitializeSettingScreen(SettingScreenViewModel viewModel)
        {
            // The base call is kept so that the base initialization for this screen still runs.
            base.InitializeSettingScreen(viewModel);
        }
    }
}
