/*
 * Links scene settings to ServiceTestScene through uFrame's generic SceneSettings base.
 */
namespace MatchThree
{
    public class ServiceTestSceneSettingsBase : uFrame.Kernel.SceneSettings<ServiceTestScene>
    {
    }
}
