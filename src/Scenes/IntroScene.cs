using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The intro scene: shows the title, then hands over to the main menu.</summary>
    public static class IntroSceneLayout
    {
        /// <summary>How long the title shows (the kernel boots in the first two frames).</summary>
        public const float IntroSeconds = 0.2f;

        public static void Build()
        {
            var root = Obj("IntroScene");
            root.AddComponent<IntroScene>();

            var canvas = Ui("IntroCanvas", root.transform, 720, 1280, 360, 640);
            Label("Title", canvas, "Ball Shoot");

            // The end of the intro: a click publishes IntroFinishedEvent (PublishEventButton; SceneFlowService
            // unloads this scene) and the uFrame scene command that loads the main menu.
            var finish = Button("IntroFinished", canvas);
            var publish = finish.gameObject.AddComponent<PublishEventButton>();
            publish.EventClassName = "IntroFinishedEvent";
            publish.BooleanProperties = new System.Collections.Generic.List<BooleanPropertyDescriptor>();
            publish.IntegerProperties = new System.Collections.Generic.List<IntegerPropertyDescriptor>();
            publish.FloatProperties = new System.Collections.Generic.List<FloatPropertyDescriptor>();
            publish.StringProperties = new System.Collections.Generic.List<StringPropertyDescriptor>();
            finish.onClick.AddPersistentListener(() =>
                publish.Publish(new uFrame.Kernel.LoadSceneCommand { SceneName = "MainMenuScene" }));

            // The title shows for IntroSeconds, then the intro ends by itself (after the kernel has booted).
            var start = Obj("IntroTimer", root.transform).AddComponent<OnStartExecute>();
            start.MyEvent = new UnityEngine.Events.UnityEvent();
            start.MyEvent.AddPersistentListener(() => LeanTween.delayedCall(IntroSeconds, () =>
            {
                if (finish != null) finish.onClick.Invoke();
            }));
        }
    }
}
