using UnityEngine.SceneManagement;

namespace MatchThree.Scenes
{
    /// <summary>
    /// The scenes of the build, registered by name with their builders (Unity's build settings).
    /// </summary>
    public static class SceneList
    {
        public static void RegisterAll()
        {
            SceneManager.Register("KernelScene", KernelSceneLayout.Build);
            SceneManager.Register("IntroScene", IntroSceneLayout.Build);
            SceneManager.Register("MainMenuScene", MainMenuSceneLayout.Build);
            SceneManager.Register("ServiceTestScene", ServiceTestSceneLayout.Build);
        }
    }
}
