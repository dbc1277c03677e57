/*
 * Ties scene settings to IntroScene through uFrame's generic SceneSettings base.
 */
namespace MatchThree
{
    public class IntroSceneSettingsBase : uFrame.Kernel.SceneSettings<IntroScene>
    {
    }
}
