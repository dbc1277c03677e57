/*
 * Intro scene type that adds no members to IntroSceneBase.
 */
namespace MatchThree
{
    public class IntroScene : IntroSceneBase
    {
    }
}
