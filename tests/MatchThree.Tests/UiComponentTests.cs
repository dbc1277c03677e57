using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Job 21: the screens' helper components at work in the running scenes (the HUD's TweenValueText and
    /// TweenImageFill, an on-event button, the view-model binding components), the tick arithmetic of TweenValueText,
    /// and the toggle, sprite and gradient helpers on objects of their own.
    /// </summary>
    public class UiComponentTests
    {
        static BallShootGameService Game => BallShootGameService.Instance;

        static void Publish(object message) => uFrameKernel.EventAggregator.Publish(message);

        static string ScoreText => GameObject.Find("Score").GetComponent<Text>().text;
        static float ProgressFill => GameObject.Find("Progress").GetComponent<Image>().fillAmount;
        static BallShoot_GameRootView GameRootView => Object.FindObjectOfType<BallShoot_GameRootView>();

        /// <summary>A new object under the view, as a screen would hold a binding component.</summary>
        static GameObject Child(ViewBase view, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(view.transform, false);
            return go;
        }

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

        /// <summary>A string property shows in its DisplayFormat from the first value on, in each text binding.</summary>
        [Fact]
        public void StringBindings_ShowTheDisplayFormatFromTheFirstValue()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var root = GameRootView;
            Game.GameRoot.Properties = "abc";

            var both = Child(root, "Both");
            var text = both.AddComponent<Text>();
            var mesh = both.AddComponent<TMPro.TextMeshProUGUI>();
            var generic = both.AddComponent<GenericTextBindingComponent>();
            generic.PropertyName = "Properties";
            generic.DisplayFormat = "Props {0}";
            generic.Bind(root);
            var plain = Child(root, "Plain").AddComponent<Text>();
            var textBinding = plain.gameObject.AddComponent<TextBindingComponent>();
            textBinding.PropertyName = "Properties";
            textBinding.DisplayFormat = "Props {0}";
            textBinding.Bind(root);
            var pro = Child(root, "Pro").AddComponent<TMPro.TextMeshProUGUI>();
            var proBinding = pro.gameObject.AddComponent<TextMeshProBindingComponent>();
            proBinding.PropertyName = "Properties";
            proBinding.DisplayFormat = "Props {0}";
            proBinding.Bind(root);

            Assert.Equal(new[] { "Props abc", "Props abc", "Props abc", "Props abc" }, new[] { text.text, mesh.text, plain.text, pro.text });
        }

        /// <summary>
        /// Condition bindings: BlockRaycast's False condition stops clicks while the property is false, and a toggle's
        /// Equal on a float property turns on at a value of one tenth.
        /// </summary>
        [Fact]
        public void ConditionBindings_FalseInvertsAndFloatEqualMatchesATenth()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var root = GameRootView;

            var blocker = Child(root, "Blocker");
            var group = blocker.AddComponent<CanvasGroup>();
            var block = blocker.AddComponent<BlockRaycastBindingComponent>();
            block.PropertyName = "OfferAds";
            block.Conditon = MyEnumCondition.False;
            Game.GameRoot.OfferAds = true;
            block.Bind(root);
            Assert.True(group.blocksRaycasts);
            Game.GameRoot.OfferAds = false;
            Assert.False(group.blocksRaycasts);

            var probe = Child(root, "Probe");
            probe.AddComponent<Button>();
            var toggle = probe.AddComponent<ReactiveToggleBindingComponent>();
            toggle.PropertyName = "ScoreProgress";
            toggle.Conditon = MyEnumCondition.Equal;
            toggle.ConditionValue = 0.1;
            toggle.Toggles = new List<ReactiveToggle>();
            var clicks = new List<string>();
            toggle.OnEvent = new UnityEvent();
            toggle.OnEvent.AddListener(() => clicks.Add("on"));
            toggle.OffEvent = new UnityEvent();
            toggle.OffEvent.AddListener(() => clicks.Add("off"));
            toggle.Bind(root);
            Game.GameRoot.ScoreProgress = 0.1f;
            h.Do("click Probe");
            Assert.Equal(new[] { "on" }, clicks);
        }

        /// <summary>
        /// A view whose type name less "View" names no property of it (the service test scene's MyAudioServiceTest):
        /// the view-model binding components log and bind nothing.
        /// </summary>
        [Fact]
        public void ViewModelBindings_OnAViewWithoutItsModelProperty_LogAndBindNothing()
        {
            using var h = new GameHarness();
            h.Do("click ServiceTest");
            h.Do("wait 1");
            h.Do("click NextSubScreen");
            var audio = Object.FindObjectOfType<MyAudioServiceTest>();
            var probe = Child(audio, "Probe");
            probe.AddComponent<Button>();
            probe.AddComponent<CanvasGroup>();
            probe.AddComponent<Text>();
            var toggle = probe.AddComponent<ReactiveToggleBindingComponent>();
            toggle.PropertyName = "Volume";
            Assert.False(toggle.Check());
            foreach (var binding in new ViewComponent[] { probe.AddComponent<ActiveBindingComponent>(), probe.AddComponent<InteractableBindingComponent>(),
                probe.AddComponent<BlockRaycastBindingComponent>(), probe.AddComponent<TextBindingComponent>(), probe.AddComponent<GenericTextBindingComponent>() })
                Assert.Null(Record.Exception(() => binding.Bind(audio)));
        }

        /// <summary>
        /// TextUpdateOnEventComponent's sub-properties: the start shows the end of the chain, and a name missing from the
        /// chain fails Check for the Event and the ViewProperty sources alike.
        /// </summary>
        [Fact]
        public void TextUpdateOnEvent_SubProperties_StartShowsTheChainsEnd_AMissingNameFailsCheck()
        {
            using var h = new GameHarness();
            h.StartLevel();
            var root = GameRootView;
            Game.GameRoot.Properties = "abc";

            var label = Child(root, "Props");
            var text = label.AddComponent<Text>();
            var update = label.AddComponent<TextUpdateOnEventComponent>();
            update.EventName = "ScreenDebugLog";
            update.UpdateFrom = UpdateFrom.ViewProperty;
            update.View = root;
            update.ViewPropertyName = "PropertiesProperty";
            update.UseSubProperty = true;
            update.SubPropertyNames = new List<string> { "Value" };
            update.UpdateOnStart = true;
            h.Do("wait 0.2");
            Assert.Equal("abc", text.text);

            update.SubPropertyNames = new List<string> { "Missing" };
            Assert.False(update.Check());
            update.UpdateFrom = UpdateFrom.Event;
            update.PropertyName = "Message";
            Assert.False(update.Check());
        }
    }
}
