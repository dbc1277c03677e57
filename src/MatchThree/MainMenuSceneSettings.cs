/*
 * Settings type for MainMenuScene that adds no members to its base.
 */
namespace MatchThree
{
    public class MainMenuSceneSettings : MainMenuSceneSettingsBase
    {
    }
}
