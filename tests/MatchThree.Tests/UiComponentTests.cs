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
    /// TweenImageFill, an on-event button), the tick arithmetic of TweenValueText, and the toggle, sprite and
    /// gradient helpers on objects of their own.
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

        /// <summary>
        /// The text and the bar when a tween is cut: DoTweenTo as PublishAction sends it ends in a moment and the next
        /// action stops it; after a count-down was cut short (the shown value still above the true one) a small Add
        /// counts down to the true value plus the add.
        /// </summary>
        [Fact]
        public void TextAndBar_CutTweens_EndOnTheTrueValue()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var score = GameObject.Find("Score").GetComponent<TweenValueText>();
            var bar = GameObject.Find("Progress").GetComponent<TweenImageFill>();
            bar.PublishAction(TweenImageFillAction.Set, 0, 100);
            score.PublishAction(TextChangeAction.DoTweenTo, 40);
            bar.PublishAction(TweenImageFillAction.DoTweenTo, 40);
            h.Do("wait 1");
            Assert.Equal("0040", ScoreText);
            Assert.Equal(0.4f, ProgressFill, 3);

            score.PublishAction(TextChangeAction.DoTweenTo, 80);
            bar.PublishAction(TweenImageFillAction.DoTweenTo, 80);
            Engine.Step();
            score.PublishAction(TextChangeAction.Set, 100);
            bar.PublishAction(TweenImageFillAction.Set, 100, 100);
            h.Do("wait 1");
            Assert.Equal("0100", ScoreText);
            Assert.Equal(1f, ProgressFill, 3);

            score.PublishAction(TextChangeAction.TweenTo, 0);
            bar.PublishAction(TweenImageFillAction.TweenTo, 0);
            for (int i = 0; i < 100 && int.Parse(ScoreText) > 80; i++) Engine.Step();
            Assert.InRange(int.Parse(ScoreText), 20, 80);
            score.PublishAction(TextChangeAction.Add, 3);
            bar.PublishAction(TweenImageFillAction.Add, 3);
            var down = ScoreTicks();
            Assert.Equal(3, down[^1]);
            Assert.True(down.Zip(down.Skip(1)).All(p => p.Second < p.First), string.Join(",", down));
            Assert.Equal(0.03f, ProgressFill, 3);
        }

        /// <summary>An ActiveToggle switched off and on again gives the toggle back its authored colors.</summary>
        [Fact]
        public void ActiveToggle_SwitchedBackOn_HasItsAuthoredColors()
        {
            using var h = new GameHarness(false);
            var go = new GameObject("Toggle");
            go.SetActive(false);
            var toggle = go.AddComponent<Toggle>();
            var authored = new ColorBlock { normalColor = new Color(1, 0, 0), highlightedColor = new Color(0, 1, 0), pressedColor = new Color(0, 0, 1) };
            toggle.colors = authored;
            var active = go.AddComponent<ActiveToggle>();
            active._Active = new GameObject("On");
            active._Inactive = new GameObject("Off");
            go.SetActive(true);
            Assert.Equal(active.InactiveColorBlock, toggle.colors);
            toggle.isOn = true;
            Assert.Equal(authored, toggle.colors);
        }

        /// <summary>SpriteOptimizer.DeleteSource on an object with both an Image and a SpriteRenderer clears both.</summary>
        [Fact]
        public void SpriteOptimizer_DeleteSource_ClearsImageAndRenderer()
        {
            using var h = new GameHarness(false);
            var go = new GameObject("Art");
            var image = go.AddComponent<Image>();
            var renderer = go.AddComponent<SpriteRenderer>();
            var optimizer = go.AddComponent<SpriteOptimizer>();
            image.sprite = renderer.sprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero, 100);
            optimizer.DeleteSource();
            Assert.Null(image.sprite);
            Assert.Null(renderer.sprite);
        }

        /// <summary>GradientEffect on a four-vertex quad (top-left, top-right, bottom-right, bottom-left): top colour at the top.</summary>
        [Fact]
        public void GradientEffect_OnAQuad_PutsTheTopColourAtTheTop()
        {
            using var h = new GameHarness(false);
            var gradient = new GameObject("Label").AddComponent<Bellalin.GradientEffect>();
            gradient.top = new Color(1, 0, 0);
            gradient.bottom = new Color(0, 0, 1);
            Color32 white = Color.white;
            var quad = new[] { (0, 10), (10, 10), (10, 0), (0, 0) }
                .Select(p => new UIVertex { position = new Vector3(p.Item1, p.Item2, 0), color = white }).ToList();
            gradient.ModifyVertices(quad);
            Assert.Equal(new Color32(255, 0, 0, 255), quad[0].color);
            Assert.Equal(new Color32(0, 0, 255, 255), quad[3].color);
        }
    }
}
