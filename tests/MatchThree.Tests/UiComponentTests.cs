using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Job 21: the screens' helper components at work in the running scenes (the HUD's TweenValueText and
    /// TweenImageFill, an on-event button), and the tick arithmetic of TweenValueText.
    /// </summary>
    public class UiComponentTests
    {
        static BallShootGameService Game => BallShootGameService.Instance;

        static void Publish(object message) => uFrameKernel.EventAggregator.Publish(message);

        static string ScoreText => GameObject.Find("Score").GetComponent<Text>().text;
        static float ProgressFill => GameObject.Find("Progress").GetComponent<Image>().fillAmount;

        /// <summary>Runs frames until the score text stops changing; returns the texts it showed on the way.</summary>
        static List<int> ScoreTicks()
        {
            var seen = new List<int> { int.Parse(ScoreText) };
            for (int still = 0; still < 10; )
            {
                Engine.Step();
                var value = int.Parse(ScoreText);
                if (value == seen[^1]) still++;
                else { seen.Add(value); still = 0; }
            }
            return seen;
        }

        [Fact]
        public void ProgressBarFillsToTheScore_TextAndBarListenToTheirKeyOnly()
        {
            using var h = new GameHarness();
            h.StartLevel();
            Assert.Equal(0f, ProgressFill);
            Game.GameRoot.ExecuteGameRoot_Scoring(25);
            h.Do("wait 1");
            Assert.Equal(25f / Game.GameRoot.LevelDescriptor.TargetScore, ProgressFill, 3);

            // The text listens to TweenValueTextUpdate with its own key only.
            Publish(new TweenValueTextUpdate { Key = "Score", Action = TextChangeAction.Set, Value = 900 });
            Engine.Step();
            Assert.Equal("0025", ScoreText);
            Publish(new TweenValueTextUpdate { Key = "TotalScore", Action = TextChangeAction.Set, Value = 7 });
            Engine.Step();
            Assert.Equal("0007", ScoreText);
            Publish(new TweenImageFillUpdate { Key = "Progress", Action = TweenImageFillAction.Set, Value = 30, Target = 120 });
            Engine.Step();
            Assert.Equal(0.25f, ProgressFill, 3);
        }

        [Fact]
        public void OnEventButton_ClicksOnItsNamedEventOnly()
        {
            using var h = new GameHarness();
            h.Do("click Setting");
            Assert.Equal(typeof(SettingScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            // "_ShowMenuOnLoad" (ButtonTriggerOnEventComponent on AssetLoadedEvent) asks for the menu when the event comes.
            Publish(new ScreenDebugLog("not its event"));
            h.Do("wait 0.5");
            Assert.Equal(typeof(SettingScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            Publish(new AssetLoadedEvent());
            h.Do("wait 0.5");
            Assert.Equal(typeof(MenuScreenViewModel), MainMenuService.Instance.MainMenuRoot.CurrentScreenType);
            Assert.Contains("MenuScreen", h.Screen);
        }

        /// <summary>
        /// TweenValueText's ticks (50 ms, at most about 10 a tween): Add folds in what a cancelled tween had not shown,
        /// TweenTo counts down as well as up, and an amount below the tick count moves one a tick; each ends exactly on
        /// its value.
        /// </summary>
        [Fact]
        public void TweenValueText_AddAndTweenTo_EndExactlyOnTheirValue()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var score = GameObject.Find("Score").GetComponent<TweenValueText>();

            score.PublishAction(TextChangeAction.Set, 0);
            score.PublishAction(TextChangeAction.Add, 50);
            for (int i = 0; i < 100 && int.Parse(ScoreText) < 10; i++) Engine.Step();
            var cut = int.Parse(ScoreText);
            Assert.InRange(cut, 10, 40);
            score.PublishAction(TextChangeAction.Add, 20);
            var up = ScoreTicks();
            Assert.Equal(70, up[^1]);
            Assert.True(up.Zip(up.Skip(1)).All(p => p.Second > p.First), string.Join(",", up));

            score.PublishAction(TextChangeAction.TweenTo, 45);
            var down = ScoreTicks();
            Assert.Equal(45, down[^1]);
            Assert.True(down.Zip(down.Skip(1)).All(p => p.Second < p.First), string.Join(",", down));

            score.PublishAction(TextChangeAction.Add, 3);
            Assert.Equal(new[] { 45, 46, 47, 48 }, ScoreTicks());
        }
    }
}
