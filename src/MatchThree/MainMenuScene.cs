/*
 * After the kernel loads, runs the base loading and then publishes an AssetLoadedEvent.
 */
using UnityEngine;
using uFrame.Kernel;

namespace MatchThree
{
    public class MainMenuScene : MainMenuSceneBase
    {
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Publish(new AssetLoadedEvent());
        }
    }
}
