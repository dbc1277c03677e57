using System;
using System.Linq;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Switches the main-menu sub-screens. A request remembers the screen in nextScreenType and
    /// unloads the current one (UnloadSubscreenCommand, then SubscreenUnloadCompletedEvent, which
    /// stores LastScreenType); then CurrentScreenType becomes nextScreenType, and each screen in
    /// MainMenuRoot.Screens is active exactly when its view-model type is CurrentScreenType.
    /// </summary>
    public class MainMenuService : MainMenuServiceBase
    {
        public static MainMenuService Instance;

        /// <summary>
        /// Subscriptions tied to the main-menu scene (popups, level start); MainMenuRootView.Test clears them.
        /// </summary>
        public static CompositeDisposable SceneDisposables = new CompositeDisposable();

        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot;

        /// <summary>
        /// The screen asked for last; MainMenuRootView reads it when its interstitial fade switches.
        /// </summary>
        public System.Type nextScreenType;

        void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
            MainMenuRoot.CurrentScreenTypeProperty.Subscribe(_ => UpdateScreens());
            MainMenuRoot.Screens.Subscribe(_ => UpdateScreens());
        }

        /// <summary>
        /// Until the first screen is asked for, the screens keep the IsActive their views start with.
        /// </summary>
        private void UpdateScreens()
        {
            var type = MainMenuRoot.CurrentScreenType;
            if (type == null) return;
            foreach (var screen in MainMenuRoot.Screens.ToList())
            {
                screen.IsActive = screen.GetType() == type;
            }
        }

        public override void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
            base.RequestMainMenuScreenCommandHandler(data);
            // Asking for the screen already shown changes nothing, so LastScreenType keeps the one before.
            if (data.ScreenType == null || data.ScreenType == MainMenuRoot.CurrentScreenType) return;
            nextScreenType = data.ScreenType;
            // The first screen has no screen to unload before it.
            if (MainMenuRoot.CurrentScreenType == null)
            {
                MainMenuRoot.CurrentScreenType = nextScreenType;
                return;
            }
            Publish(new UnloadSubscreenCommand());
            Publish(new SubscreenUnloadCompletedEvent());
            // Every SubscreenUnloadCompletedEvent handler has stored LastScreenType by now. With its
            // Interstitial fade on, MainMenuRootView sets CurrentScreenType itself once the fade
            // covers the screen.
            var rootView = FindObjectOfType<MainMenuRootView>();
            if (rootView == null || !rootView.Interstitial)
            {
                MainMenuRoot.CurrentScreenType = nextScreenType;
            }
        }

        /// <summary>
        /// Stores the screen being left, as MainMenuRootView's own handler does, so Back works
        /// without that view too.
        /// </summary>
        public override void SubscreenUnloadCompletedEventHandler(SubscreenUnloadCompletedEvent data)
        {
            base.SubscreenUnloadCompletedEventHandler(data);
            MainMenuRoot.LastScreenType = MainMenuRoot.CurrentScreenType;
        }

        /// <summary>
        /// Back by the main menu root view's rule (MainMenuRootView.Back).
        /// </summary>
        public override void BackScreenCommandHandler(BackScreenCommand data)
        {
            base.BackScreenCommandHandler(data);
            // While a game popup is up on the play screen, escape is the game's
            // (BallShootGameService.OnCustomEscapeEvent answers it).
            if (MainMenuRoot.CurrentScreenType == typeof(PlayScreenViewModel) && PopupManager.Instance != null
                && PopupManager.Instance.CurrentPopup != PopupEnum.None)
            {
                Publish(new CustomEscapeEvent());
                return;
            }
            var rootView = FindObjectOfType<MainMenuRootView>();
            if (rootView != null) rootView.Back();
        }
    }
}
