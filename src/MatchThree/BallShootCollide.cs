/*
 * Subclass that adds nothing to BallShootCollideBase's hit and bullet pair.
 */
using MatchThree;


using uFrame.Attributes;
using uFrame.MVVM;

namespace MatchThree
{
    public class BallShootCollide : BallShootCollideBase
    {
    }
}
