/*
 * Kernel service whose Setup only calls the base and adds nothing else.
 */
using MatchThree;


using uFrame.Attributes;
using uFrame.MVVM;

namespace MatchThree
{
    public class BallShootGameServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
