/*
 * Once the intro finishes, runs the base handler, then publishes a command to unload the scene
 * named IntroScene.
 */
using UnityEngine;
using uFrame.Kernel;

namespace MatchThree
{
    public class SceneFlowService : SceneFlowServiceBase
    {
        public override void IntroFinishedEventHandler(IntroFinishedEvent data)
        {
            base.IntroFinishedEventHandler(data);
            Publish(new UnloadSceneCommand() { SceneName = "IntroScene" });
        }
    }
}
