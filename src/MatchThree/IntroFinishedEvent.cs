/*
 * Empty message; when it is handled, the scene flow service unloads IntroScene.
 */
namespace MatchThree
{
    public class IntroFinishedEvent : IntroFinishedEventBase
    {
    }
}
