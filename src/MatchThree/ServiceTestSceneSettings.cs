/*
 * Settings type for ServiceTestScene that adds no members to its base.
 */
namespace MatchThree
{
    public class ServiceTestSceneSettings : ServiceTestSceneSettingsBase
    {
    }
}
