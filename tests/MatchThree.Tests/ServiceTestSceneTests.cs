/*
 * Drives a GameHarness through the service test scene with scripted clicks, key presses and waits,
 * then checks the screen text, the scene's debug log and which scenes are loaded. Load loads
 * ServiceTestScene directly and runs one second before returning, so the scene is set up before
 * any assertion. The menu test instead starts the game normally and reaches the scene with the
 * ServiceTest button.
 */
using MatchThree.Scenes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Jobs 19 (service test scene) and 16 (share), with ServiceTestScene loaded as the first scene or from the menu.</summary>
    public class ServiceTestSceneTests
    {
        static GameHarness Load()
        {
            var h = new GameHarness(start: false);
            SceneList.RegisterAll();
            SceneManager.LoadScene("ServiceTestScene");
            Engine.Run(1f);
            return h;
        }

        /// <summary>
        /// Looks up the live ServiceTestScene on each read, so it only works while that scene is
        /// loaded.
        /// </summary>
        static string Log => Object.FindObjectOfType<ServiceTestScene>().ScreenDebugLog.text;

        [Fact]
        public void SubScreensCycleTheLogCollectsEscapeTogglesItAndTheButtonGoesToIntro()
        {
            using var h = Load();
            Assert.Contains("SystemName \"SocialService\"", h.Screen);
            h.Do("click NextSubScreen");
            Assert.Contains("SystemName \"AudioService\"", h.Screen);
            Assert.Contains("TxtSoundKey \"BoardFinish\"", h.Screen);
            h.Do("click NextSubScreen");
            h.Do("click Connect");
            h.Do("click SubmitScore");
            // The newest entry comes first: SubmitScore was clicked after Connect, yet its line
            // leads the log.
            Assert.StartsWith("Submit score 100 \nConnect \n", Log);
            h.Do("click NextSubScreen");
            Assert.Contains("SystemName \"SocialService\"", h.Screen);
            // The first escape hides the debug log, and the second shows it again with its entries
            // still there.
            h.Do("key escape");
            Assert.DoesNotContain("ScreenDebugLog", h.Screen);
            h.Do("key escape");
            Assert.Contains("ScreenDebugLog \"Submit score 100", h.Screen);
            h.Do("click GoToMainScene");
            Assert.True(SceneManager.GetSceneByName("IntroScene").isLoaded);
            Assert.False(SceneManager.GetSceneByName("ServiceTestScene").isLoaded);
        }

        [Fact]
        public void FromTheMenuAndBack_TheUnloadedLogStopsCollecting_LevelsAndHintsStay()
        {
            using var h = new GameHarness();
            h.Do("click ServiceTest");
            h.Do("wait 1");
            // Holds the Text itself so it can still be read after the scene unloads. The empty
            // text after Connect shows that nothing more was collected.
            var log = Object.FindObjectOfType<ServiceTestScene>().ScreenDebugLog;
            h.Do("click GoToMainScene");
            h.Do("wait 3");
            h.Do("click LeaderBoard");
            h.Do("click Connect");
            Assert.Equal("", log.text);
            h.Do("click Home");
            h.StartLevel();
            Assert.Equal(5, BallShootGameService.Instance.GameRoot.HintCount);
        }

        [Fact]
        public void ShareTakesAScreenshotAndTheSocialServiceHandlesTheRequest()
        {
            using var h = Load();
            h.Do("click ShareUltilities");
            // With the newest entry first, the screenshot line came before the share request with
            // its caption, message and 720x1280 size.
            Assert.StartsWith("Share This is caption: This is message (720x1280) \nCapture Screenshot and share \n", Log);
        }
    }
}
