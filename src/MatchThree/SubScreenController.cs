using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Controls the SubScreenViewModel. You can override this class and add any functionality that you'd like.
    /// Any class that inherits from the uFrameControllerBase may use Dependency Injection.  For more information about DI please see
    /// http://strangeioc.github.io/strangeioc/usage.html#using-dependency-injection  You can publish/subscribe to signals
    /// with the Publish and Subscribe methods.  Events can be listened to either with the methods here or in the view model.
    /// </summary>
    public class SubScreenController : SubScreenControllerBase
    {
        /// <summary>
        /// Initializes the SubScreen when the viewmodel is "Ready()"
        /// This is a good place to put start up code or to store off a reference to the view model for later use.
        /// </summary>
        /// <param name="viewModel">The viewModel that was just readied</param>
        public override void InitializeSubScreen(SubScreenViewModel viewModel)
        {
            base.InitializeSubScreen(viewModel);
        }

        /// <summary>
        /// Home on any sub-screen asks the main menu service for the menu screen.
        /// </summary>
        public override void Home(SubScreenViewModel viewModel)
        {
            base.Home(viewModel);
            // ScreenType names the view model type of the screen to show.
            Publish(new RequestMainMenuScreenCommand(){ScreenType = typeof(MenuScreenViewModel)});
        }

        /// <summary>
        /// Back on a sub-screen is passed on as BackScreenCommand, and the main menu service
        /// handles it.
        /// </summary>
        public override void Back(SubScreenViewModel viewModel)
        {
            base.Back(viewModel);
            Publish(new BackScreenCommand());
        }
    }
}
