using UnityEngine;
using UnityEngine.UI;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The main menu scene: canvas, main-menu root view, sub-screens, popups.</summary>
    /// <remarks>
    /// Every sub-screen is a full-canvas object under the screens container with its view and an
    /// ActiveBindingComponent (IsActive, True), made with <see cref="Screen{TView}"/>:
    /// <code>
    /// var play = MainMenuSceneLayout.Screen&lt;PlayScreenView&gt;("PlayScreen", screens, false);
    /// MainMenuSceneLayout.HomeBackButtons(play);   // optional "Home"/"Back" buttons bound by the view
    /// ... build the screen's contents under play.transform ...
    /// </code>
    /// The object stays active in the scene so its view binds (Start → KernelLoaded); the binding then
    /// hides it unless it is the current screen (MainMenuService sets IsActive from CurrentScreenType).
    /// </remarks>
    public static class MainMenuSceneLayout
    {
        /// <summary>A sub-screen of the main menu: view TView + ActiveBindingComponent on IsActive.</summary>
        public static GameObject Screen<TView>(string name, Transform screens, bool startActive) where TView : SubScreenViewBase
        {
            var rt = Ui(name, screens, 720, 1280);
            var view = rt.gameObject.AddComponent<TView>();
            view._IsActive = startActive;
            // Home/Back are wired only when the screen has those buttons (HomeBackButtons).
            view._BindHome = false;
            view._BindBack = false;
            var active = rt.gameObject.AddComponent<ActiveBindingComponent>();
            active.PropertyName = "IsActive";
            active.Conditon = MyEnumCondition.True;
            return rt.gameObject;
        }

        /// <summary>"Home" and "Back" buttons on a sub-screen, bound by its view to the Home/Back commands.</summary>
        public static void HomeBackButtons(GameObject screen, bool home = true, bool back = true)
        {
            var view = screen.GetComponent<SubScreenViewBase>();
            if (home)
            {
                Set(view, "_HomeButton", Button("Home", screen.transform, "Home"));
                view._BindHome = true;
            }
            if (back)
            {
                Set(view, "_BackButton", Button("Back", screen.transform, "Back"));
                view._BindBack = true;
            }
        }

        /// <summary>A button that asks MainMenuService for a screen (SceneChangeButton).</summary>
        public static Button NavButton(string name, Transform parent, SubScreenState to, string label = null)
        {
            var button = Button(name, parent, label ?? name);
            button.gameObject.AddComponent<SceneChangeButton>().ToScreen = to;
            return button;
        }

        public static void Build()
        {
            var root = Obj("MainMenuScene");

            var canvas = Ui("Canvas", root.transform, 720, 1280, 360, 640);
            canvas.gameObject.AddComponent<Canvas>();

            // The main-menu root view: its Screens collection comes from the screen views under "Screens".
            var rootView = Ui("MainMenuRoot", canvas, 720, 1280).gameObject.AddComponent<MainMenuRootView>();
            rootView.InjectView = true;
            var screens = Ui("Screens", rootView.transform, 720, 1280);
            Set(rootView, "_ScreensParent", screens);
            Set(rootView, "_ScreensViewFirst", true);
            var block = Ui("UIBlock", canvas, 720, 1280).gameObject;
            block.AddComponent<CanvasGroup>();
            block.AddComponent<Image>().color = new Color(0, 0, 0, 0);
            block.SetActive(false);
            rootView.UIBlock = block.GetComponent<CanvasGroup>();

            // Taps (press/release) reach pointer-click handlers such as toggles and ShowPopupButton through it.
            Obj("EventSystem", root.transform).AddComponent<UnityEngine.EventSystems.EventSystem>();

            var config = Obj("AppConfiguration", root.transform).AddComponent<AppConfigurationManager>();
            config.PackageName = "com.example.ballshoot";

            BuildMenu(screens, config);
            BuildSetting(screens);
            BuildInstruction(screens);
            BuildLeaderBoard(screens);
            LevelSelectLayout.BuildScreens(screens);
            BuildPopups(canvas, config);
            PlayLayout.BuildPlayScreen(screens, canvas);

            // The first screen: MainMenuScene.KernelLoaded publishes AssetLoadedEvent, which clicks a Home request.
            var startMenu = NavButton("_ShowMenuOnLoad", root.transform, SubScreenState.Home);
            startMenu.gameObject.AddComponent<ButtonTriggerOnEventComponent>().EventName = "AssetLoadedEvent";

            // Added last, so the objects above have started (and subscribed) before it publishes AssetLoadedEvent.
            root.AddComponent<MainMenuScene>();
        }

        static void BuildMenu(Transform screens, AppConfigurationManager config)
        {
            var menu = Screen<MenuScreenView>("MenuScreen", screens, false);
            var t = menu.transform;
            Label("Title", t, "Ball Shoot");
            NavButton("Play", t, SubScreenState.Play).transform.localPosition = new Vector3(0, 300);
            NavButton("Category", t, SubScreenState.Category).transform.localPosition = new Vector3(0, 180);
            NavButton("Setting", t, SubScreenState.Setting).transform.localPosition = new Vector3(0, 60);
            NavButton("Instruction", t, SubScreenState.Instruction).transform.localPosition = new Vector3(0, -60);
            NavButton("LeaderBoard", t, SubScreenState.LeaderBoard).transform.localPosition = new Vector3(0, -180);

            var rate = Button("RateUs", t, "Rate us");
            rate.transform.localPosition = new Vector3(-200, -400);
            rate.gameObject.AddComponent<ShowPopupButton>().popUpEnum = PopupEnum.RateUs;
            var more = Button("MoreGames", t, "More games");
            more.transform.localPosition = new Vector3(0, -400);
            more.onClick.AddPersistentListener(config.MoreGame);

            var quit = Button("Quit", t, "Quit");
            quit.transform.localPosition = new Vector3(200, -400);
            var customQuit = quit.gameObject.AddComponent<CustomQuit>();
            var menuView = menu.GetComponent<MenuScreenView>();
            quit.onClick.AddPersistentListener(customQuit.CustomApplicationQuit);
            quit.onClick.AddPersistentListener(() => menuView.StartCoroutine(menuView.AppQuit()));

            // Quick sound and music switches on the menu, over the same PlayerPrefs keys as the audio service.
            foreach (var (name, key, x) in new[] { ("MenuSound", MyAudioControllerService.SoundEnableKey, -200f), ("MenuMusic", MyAudioControllerService.MusicEnableKey, 200f) })
            {
                var toggle = Toggle(name, t);
                toggle.transform.localPosition = new Vector3(x, 520);
                toggle.gameObject.AddComponent<PlayerPrefToggle>().Key = key;
            }

            var serviceTest = Button("ServiceTest", t, "Service test");
            serviceTest.transform.localPosition = new Vector3(0, -520);
            serviceTest.gameObject.AddComponent<Bellalin.SceneTransitionsButton>().sceneName = ESceneNames.ServiceTestScene;
        }

        static void BuildSetting(Transform screens)
        {
            var setting = Screen<SettingScreenView>("SettingScreen", screens, false);
            HomeBackButtons(setting);
            Label("Title", setting.transform, "Setting");
            // The audio toggles bind through MyServiceRootView (view model "MyServiceRoot", audio service injected).
            var service = Ui("AudioSettings", setting.transform, 720, 400).gameObject.AddComponent<MyServiceRootView>();
            var sound = Toggle("SoundToggle", service.transform);
            sound.transform.localPosition = new Vector3(0, 100);
            Label("Label", sound.transform, "Sound");
            OnOffIcons(sound);
            sound.gameObject.AddComponent<SoundToggleComponent>();
            var music = Toggle("MusicToggle", service.transform);
            music.transform.localPosition = new Vector3(0, -100);
            Label("Label", music.transform, "Music");
            OnOffIcons(music);
            music.gameObject.AddComponent<MusicToggleComponent>();
        }

        /// <summary>
        /// On/off icons of a setting toggle (uFrameToggle); the toggle's component sets them to its value when it binds.
        /// </summary>
        static void OnOffIcons(Toggle toggle)
        {
            var icons = toggle.gameObject.AddComponent<uFrameToggle>();
            icons.IsOn = Ui("On", toggle.transform, 40, 40, -80).gameObject.AddComponent<Image>();
            icons.IsOff = Ui("Off", toggle.transform, 40, 40, -80).gameObject.AddComponent<Image>();
        }

        static void BuildInstruction(Transform screens)
        {
            var instruction = Screen<InstructionScreenView>("InstructionScreen", screens, false);
            HomeBackButtons(instruction);
            Label("Title", instruction.transform, "How to play");
            Label("Text", instruction.transform,
                "Tap or drag on the board to aim, release to shoot. Three or more balls of a colour burst. " +
                "Stop the chain before it reaches the hole.");
        }

        static void BuildLeaderBoard(Transform screens)
        {
            var board = Screen<LeaderBoardScreenView>("LeaderBoardScreen", screens, false);
            HomeBackButtons(board, back: false);
            var t = board.transform;
            Label("Title", t, "Leaderboard");
            Button("Connect", t, "Connect").onClick.AddPersistentListener(() => MyGameService.Instance.Connect());
            Button("SubmitScore", t, "Submit best score").onClick.AddPersistentListener(() =>
                MyGameService.Instance.SubmitScore(PlayerPrefs.GetInt("Best")));
            Button("ShowLeaderBoard", t, "Show leaderboard").onClick.AddPersistentListener(() => MyGameService.Instance.ShowLeaderBoard());
            // What the game service reports (ScreenDebugLog) is shown here.
            var log = Label("GameServiceLog", t);
            var update = log.gameObject.AddComponent<TextUpdateOnEventComponent>();
            update.EventName = "ScreenDebugLog";
            update.UpdateFrom = UpdateFrom.Event;
            update.PropertyName = "Message";
        }

        /// <summary>
        /// PopupManager with its popups under the canvas. The popups are "WinPopup", "GameOverPopup",
        /// "OfferExtraLifePopup", "CategoryUnlockPopup", "RateUsPopup" (each a PopupItem with a GAui and a CanvasGroup);
        /// the play screen adds its buttons to the game ones (PlayLayout.BuildGameButtons) and has its own pause panel.
        /// </summary>
        static void BuildPopups(Transform canvas, AppConfigurationManager config)
        {
            var popupUI = Ui("PopupUI", canvas, 720, 1280);
            var manager = popupUI.gameObject.AddComponent<PopupManager>();
            manager.PopupUI = popupUI.gameObject;

            var block = Ui("BlockUnderUI", popupUI, 720, 1280).gameObject.AddComponent<Image>();
            block.color = new Color(0, 0, 0, 0);
            block.gameObject.SetActive(false);
            manager.BlockUnderUI = block;

            var dim = Ui("Intersitial", popupUI, 720, 1280);
            dim.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 1);
            manager.Intersitial = dim.gameObject.AddComponent<CanvasGroup>();

            var container = Ui("Popups", popupUI, 720, 1280);
            manager.PopupContainer = container;

            Popup("WinPopup", container, PopupEnum.Win, "You win!", close: false);
            Popup("GameOverPopup", container, PopupEnum.GameOver, "Game over", close: false);
            Popup("OfferExtraLifePopup", container, PopupEnum.OfferExtraLife, "Watch a video for an extra life?", close: false);

            var unlock = Popup("CategoryUnlockPopup", container, PopupEnum.CategoryUnlock, null, close: true);
            var controller = unlock.gameObject.AddComponent<UnlockPopupController>();
            controller.TxtMessage = Label("Message", unlock.transform);
            controller.StarCondition = Label("StarCondition", unlock.transform, "Stars needed").gameObject;
            controller.PreviousCondition = Label("PreviousCondition", unlock.transform, "Finish the previous category").gameObject;

            var rateUs = Popup("RateUsPopup", container, PopupEnum.RateUs, "Do you like the game? Rate us!", close: true);
            var rate = Button("Rate", rateUs.transform, "Rate");
            rate.transform.localPosition = new Vector3(0, -100);
            rate.onClick.AddPersistentListener(config.RateUs);
        }

        /// <summary>A popup: PopupItem + GAui + CanvasGroup, an optional text and "Close" button.</summary>
        public static PopupItem Popup(string name, Transform container, PopupEnum popup, string text, bool close)
        {
            var rt = Ui(name, container, 600, 600);
            rt.gameObject.AddComponent<CanvasGroup>();
            rt.gameObject.AddComponent<GAui>();
            var item = rt.gameObject.AddComponent<PopupItem>();
            item.Popup = popup;
            item.BeforeInEvents = new UnityEngine.Events.UnityEvent();
            item.AfterInEvents = new UnityEngine.Events.UnityEvent();
            item.BeforeOutEvents = new UnityEngine.Events.UnityEvent();
            item.AfterOutEvents = new UnityEngine.Events.UnityEvent();
            if (text != null) Label("Text", rt, text);
            if (close)
            {
                item.Close = Button("Close", rt, "Close");
                item.Close.transform.localPosition = new Vector3(0, -220);
            }
            return item;
        }
    }
}
