/*
 * Binds scene settings to MainMenuScene through uFrame's generic SceneSettings base.
 */
namespace MatchThree
{
    public class MainMenuSceneSettingsBase : uFrame.Kernel.SceneSettings<MainMenuScene>
    {
    }
}
