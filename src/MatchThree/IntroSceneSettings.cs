/*
 * Settings type for IntroScene that adds no members to its base.
 */
namespace MatchThree
{
    public class IntroSceneSettings : IntroSceneSettingsBase
    {
    }
}
