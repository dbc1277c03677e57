/*
 * Builds the kernel scene's object tree: a Kernel root holding uFrameKernel, a SystemLoaders child
 * with four loaders, and a Services child with the services. The order of the steps matters where
 * later calls take earlier components. LevelData.Build needs the level manager and the game
 * service to be added already, and PlayLayout.BuildKernelParts comes last, taking the game service
 * and the pool manager.
 */
using uFrame.Kernel;
using UnityEngine;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The kernel scene: uFrameKernel with the system loaders and services under it.</summary>
    /// <remarks>PopupManager is not here: its popups are UI of the main menu canvas (MainMenuScene).</remarks>
    public static class KernelSceneLayout
    {
        public static void Build()
        {
            var kernel = Obj("Kernel");
            kernel.AddComponent<uFrameKernel>();

            var loaders = Obj("SystemLoaders", kernel.transform).transform;
            Add<BallShootSystemLoader>("BallShootSystemLoader", loaders);
            Add<LevelManagerSystemLoader>("LevelManagerSystemLoader", loaders);
            Add<MainMenuSystemLoader>("MainMenuSystemLoader", loaders);
            Add<MyServiceSystemLoader>("MyServiceSystemLoader", loaders);

            var services = Obj("Services", kernel.transform).transform;
            Add<SceneFlowService>("SceneFlowService", services);
            Add<MainMenuService>("MainMenuService", services);
            var levelManager = Add<LevelManagerService>("LevelManagerService", services);
            Add<SQLiteManagerService>("SQLiteManagerService", services);
            var game = Add<BallShootGameService>("BallShootGameService", services);
            // Places the level data under levelManager's object and adds the endless start saves
            // to game, so both components must exist first.
            LevelData.Build(levelManager, game);
            Add<MyAudioControllerService>("MyAudioControllerService", services);
            Add<AdsManagerService>("AdsManagerService", services);
            Add<MyGameService>("MyGameService", services);
            Add<MySocialService>("MySocialService", services);
            // The settings kept in PlayerPrefs: sound and music on, full volume (the audio service uses these).
            var prefs = Add<PlayerPrefPropertiesManager>("PlayerPrefPropertiesManager", services);
            // The keys are the audio service's constants, the same ones that BuildMenu's
            // PlayerPrefToggle components use.
            prefs.BooleanItems.Add(new PlayerPrefsBooleanItem(MyAudioControllerService.SoundEnableKey, true));
            prefs.BooleanItems.Add(new PlayerPrefsBooleanItem(MyAudioControllerService.MusicEnableKey, true));
            prefs.FloatItems.Add(new PlayerPrefsFloatItem { Key = MyAudioControllerService.VolumeKey, Default = 1f });
            var pools = Add<AdvancedPoolManager>("AdvancedPoolManager", services);
            // The pool manager gets a fresh empty list before PlayLayout.BuildKernelParts is
            // handed the manager.
            pools.Pools = new System.Collections.Generic.List<AdvancePoolItemPool>();
            PlayLayout.BuildKernelParts(game, pools);
        }
    }
}
