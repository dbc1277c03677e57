/*
 * Drives the main menu through a GameHarness that takes text commands (click, key, press, release,
 * wait) and shows the rendered screen as a string. Each test then checks view-model state, saved
 * preferences or the database file. Every test builds its own harness in a using block, so
 * disposal ends that run before the next test starts. Screen changes are read from the menu root's
 * current and last screen types, and popups from the popup manager. Outside effects such as opened
 * links and quitting are read from log lines captured by swapping the debug sink.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MatchThree.Scenes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>Jobs 1, 2, 13, 14, 15, 17 and 18: start, menu navigation, settings, popups, leaderboard, rate us / quit, instruction.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Read through the service singleton on each access, so after a harness Restart it reaches
        /// the current root, not one held from before.
        /// </summary>
        static MainMenuRootViewModel Root => MainMenuService.Instance.MainMenuRoot;

        /// <summary>A tap (press and release) on the middle of a UI object, as a finger on the screen.</summary>
        static void Tap(GameHarness h, string name)
        {
            // GameObject.Find returns only active objects, so the assertion below also fails when
            // the object exists but is hidden.
            var go = GameObject.Find(name);
            Assert.NotNull(go);
            var p = go.transform.position;
            // Press and release take world coordinates, so the object's position goes through
            // ScreenToWorldPoint when a main camera exists; with no camera the raw position is
            // sent.
            if (Camera.main != null) p = Camera.main.ScreenToWorldPoint(p);
            // Invariant culture writes a decimal point, e.g. 1.5 rather than 1,5 under a comma
            // locale, so the command splits cleanly on the single space into x and y.
            string xy = p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
            h.Do("press " + xy);
            h.Do("release " + xy);
        }

        [Fact]
        public void Start_ShowsMainMenu_UnloadsIntro_CreatesDatabase()
        {
            using var h = new GameHarness();
            // A fresh harness must land on the menu screen with the intro scene already unloaded
            // and the database file created under the harness data path.
            Assert.Equal(typeof(MenuScreenViewModel), Root.CurrentScreenType);
            Assert.Contains("MenuScreen", h.Screen);
            Assert.DoesNotContain("SettingScreen", h.Screen);
            Assert.False(SceneManager.GetSceneByName("IntroScene").isLoaded);
            Assert.True(File.Exists(Path.Combine(h.DataPath, "MyDB.db")));
        }

        [Fact]
        public void Navigation_SwitchesScreens_BackByTheRootViewsRule()
        {
            using var h = new GameHarness();
            h.Do("click Setting");
            Assert.Equal(typeof(SettingScreenViewModel), Root.CurrentScreenType);
            Assert.Equal(typeof(MenuScreenViewModel), Root.LastScreenType);
            Assert.Contains("SettingScreen", h.Screen);
            Assert.DoesNotContain("MenuScreen", h.Screen);
            h.Do("click Back");
            Assert.Equal(typeof(MenuScreenViewModel), Root.CurrentScreenType);
            // Escape on the menu itself leaves the menu in place.
            h.Do("key escape");
            Assert.Equal(typeof(MenuScreenViewModel), Root.CurrentScreenType);
            h.Do("click Instruction");
            h.Do("key escape");
            Assert.Equal(typeof(MenuScreenViewModel), Root.CurrentScreenType);
            // Escape from Instruction goes back to the menu, but on the leader board escape leaves
            // the screen where it is, and its Back button is inactive, so Home is the way out.
            h.Do("click LeaderBoard");
            h.Do("key escape");
            Assert.Equal(typeof(LeaderBoardScreenViewModel), Root.CurrentScreenType);
            // Do returns a status string: a click on an inactive button yields this message
            // instead of performing the click.
            Assert.Equal("no active button Back", h.Do("click Back"));
            h.Do("click Home");
            Assert.Contains("MenuScreen", h.Screen);
        }

        [Fact]
        public void SoundAndMusicToggles_ChangeAudioFlags_AndPersist()
        {
            using var h = new GameHarness();
            h.Do("click Setting");
            // The toggles are tapped by position with press and release, not with the click
            // command.
            Tap(h, "SoundToggle");
            Tap(h, "MusicToggle");
            Assert.False(MyAudioControllerService.Instance.SoundEnable);
            Assert.False(MyAudioControllerService.Instance.IsMusicPlaying);
            // The default of 1 makes this fail when the key was never written; 0 means the off
            // state was stored.
            Assert.Equal(0, PlayerPrefs.GetInt("SoundEnable", 1));
            // After the restart the stored music flag is loaded as off, and the menu's music
            // toggle shows that state.
            h.Restart();
            Assert.False(MyAudioControllerService.Instance.MusicEnable);
            Assert.Contains("MenuMusic [toggle off]", h.Screen);
            // Turning music back on from the menu must show up in Settings as music on while sound
            // stays off.
            h.Do("click MenuMusic");
            Assert.True(MyAudioControllerService.Instance.IsMusicPlaying);
            h.Do("click Setting");
            Assert.Contains("SoundToggle [toggle off]", h.Screen);
            Assert.Contains("MusicToggle [toggle on]", h.Screen);
            Assert.True(GameObject.Find("SoundToggle").transform.Find("Off").gameObject.activeSelf);
        }

        [Fact]
        public void Popup_ShowsThenCloses_WithItsEvents()
        {
            using var h = new GameHarness();
            var events = new List<string>();
            // Listeners go on the RateUs entry before the tap, so both the show and the hide
            // transitions are recorded.
            var item = PopupManager.Instance.Popups.Find(p => p.Popup == PopupEnum.RateUs);
            item.AfterInEvents.AddListener(() => events.Add("in"));
            item.AfterOutEvents.AddListener(() => events.Add("out"));
            Tap(h, "RateUs");
            // The wait lets the show transition finish before the current popup is read.
            h.Do("wait 1");
            Assert.Equal(PopupEnum.RateUs, PopupManager.Instance.CurrentPopup);
            Assert.Contains("RateUsPopup", h.Screen);
            h.Do("click Close");
            h.Do("wait 1");
            Assert.Equal(PopupEnum.None, PopupManager.Instance.CurrentPopup);
            Assert.DoesNotContain("RateUsPopup", h.Screen);
            // Each event fired exactly once, in order.
            Assert.Equal(new[] { "in", "out" }, events);
        }

        [Fact]
        public void Popup_ShownInTheMenusFirstHalfSecond_StaysUp()
        {
            // With start false the game is not started, so the test loads the intro scene itself
            // and acts during the menu's first frames.
            using var h = new GameHarness(start: false);
            SceneList.RegisterAll();
            SceneManager.LoadScene("IntroScene");
            // Steps the engine for at most 100 frames, until the popup manager exists with its
            // list, so the click below comes as early as possible.
            for (int i = 0; i < 100 && (PopupManager.Instance == null || PopupManager.Instance.Popups == null); i++) Engine.Step();
            Assert.Equal("clicked RateUs", h.Do("click RateUs"));
            h.Do("wait 1.5");
            // A popup opened that early must still be showing after 1.5 s, and the manager must
            // not be left busy.
            Assert.Equal(PopupEnum.RateUs, PopupManager.Instance.CurrentPopup);
            Assert.Contains("RateUsPopup", h.Screen);
            Assert.False(PopupManager.Instance.Busy);
        }

        [Fact]
        public void LeaderBoard_GameServiceCalls_AreLogged()
        {
            using var h = new GameHarness();
            // The best score is stored before the leader board opens, so the submit log line shows
            // that value.
            PlayerPrefs.SetInt("Best", 1200);
            h.Do("click LeaderBoard");
            h.Do("click Connect");
            Assert.Contains("GameServiceLog \"Connect\"", h.Screen);
            h.Do("click SubmitScore");
            Assert.Contains("GameServiceLog \"Submit score 1200\"", h.Screen);
            h.Do("click ShowLeaderBoard");
            Assert.Contains("GameServiceLog \"ShowLeaderBoard\"", h.Screen);
        }

        [Fact]
        public void RateUs_OpensStore_MoreGames_Quit()
        {
            using var h = new GameHarness();
            var log = new List<string>();
            // The previous sink is kept and put back in finally, so a failing step cannot leave
            // later tests writing into this list.
            var sink = Debug.Sink;
            Debug.Sink = log.Add;
            try
            {
                Tap(h, "RateUs");
                h.Do("wait 1");
                h.Do("click Rate");
                h.Do("click Close");
                h.Do("wait 1");
                h.Do("click MoreGames");
                h.Do("click Quit");
            }
            finally { Debug.Sink = sink; }
            // Rate and MoreGames are checked through their logged OpenURL lines, and Quit through
            // the engine's quit flag.
            Assert.Contains("OpenURL: market://details?id=com.example.ballshoot", log);
            Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", log);
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void InstructionScreen_Shows()
        {
            using var h = new GameHarness();
            h.Do("click Instruction");
            Assert.Equal(typeof(InstructionScreenViewModel), Root.CurrentScreenType);
            Assert.Contains("InstructionScreen", h.Screen);
            Assert.Contains("How to play", h.Screen);
        }
    }
}
