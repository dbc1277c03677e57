/*
 * Builds the service test scene in code: a root object carrying the ServiceTestScene component,
 * and a canvas holding a system-name label, a container of three sub-screens, a Next button, a
 * main-scene button and a log area. References are assigned straight into the scene component's
 * fields, and each panel's controls into the test component on that panel. The social panel starts
 * shown, while the audio and game panels start inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The service test scene: sub-screens that try each service, and the on-screen log.</summary>
    public static class ServiceTestSceneLayout
    {
        public static void Build()
        {
            var scene = Add<ServiceTestScene>("ServiceTestScene");

            var canvas = Ui("Canvas", null, 720, 1280, 360, 640);
            canvas.gameObject.AddComponent<Canvas>();

            scene.SystemName = Label("SystemName", canvas);
            scene.SubScreensContainer = Ui("SubScreens", canvas, 720, 1000);

            // Sub-screens in the order NextSubScreen cycles them; the first one shows first.
            var social = Ui("SocialService", scene.SubScreensContainer, 720, 1000).gameObject.AddComponent<MySocialTestView>();
            social.ShareUltilities = Button("ShareUltilities", social.transform, "Share");

            var audioPanel = Ui("AudioService", scene.SubScreensContainer, 720, 1000).gameObject;
            // Deactivating the panel before adding the component defers any Awake of
            // MyAudioServiceTest until the panel is first shown, when the controls below are
            // already assigned; on an active object Awake would run inside AddComponent, before
            // those fields are set.
            audioPanel.SetActive(false);
            var audio = audioPanel.AddComponent<MyAudioServiceTest>();
            audio.SoundToggle = Toggle("SoundToggle", audioPanel.transform);
            audio.MusicToggle = Toggle("MusicToggle", audioPanel.transform);
            audio.VolumeSlider = Ui("VolumeSlider", audioPanel.transform).gameObject.AddComponent<Slider>();
            audio.TxtSoundKey = Label("TxtSoundKey", audioPanel.transform);
            audio.ChangeSound = Button("ChangeSound", audioPanel.transform, "Change sound");
            audio.PlaySoundUnity = Button("PlaySoundUnity", audioPanel.transform, "Play (Unity)");
            audio.PlaySoundUniverse = Button("PlaySoundUniverse", audioPanel.transform, "Play");
            audio.PlayMusic = Button("PlayMusic", audioPanel.transform, "Play music");
            audio.StopMusic = Button("StopMusic", audioPanel.transform, "Stop music");

            var gamePanel = Ui("GameService", scene.SubScreensContainer, 720, 1000);
            gamePanel.gameObject.SetActive(false);
            // The game panel's buttons are not stored on any component; each listener looks up
            // MyGameService.Instance only when clicked, so building the scene does not touch the
            // service.
            Button("Connect", gamePanel, "Connect").onClick.AddListener(() => MyGameService.Instance.Connect());
            Button("ShowLeaderBoard", gamePanel, "Leaderboard").onClick.AddListener(() => MyGameService.Instance.ShowLeaderBoard());
            Button("SubmitScore", gamePanel, "Submit score").onClick.AddListener(() => MyGameService.Instance.SubmitScore(100));
            Button("Disconnect", gamePanel, "Disconnect").onClick.AddListener(() => MyGameService.Instance.Disconnect());

            // Next sits on the canvas, outside the sub-screen container, so it stays visible while
            // the panels are cycled.
            Button("NextSubScreen", canvas, "Next").onClick.AddListener(scene.NextSubScreen);
            scene.GoToMainScene = Button("GoToMainScene", canvas, "Main scene");

            scene.Log = Ui("Log", canvas, 720, 400).gameObject;
            scene.ScreenDebugLog = Label("ScreenDebugLog", scene.Log.transform);
        }
    }
}
