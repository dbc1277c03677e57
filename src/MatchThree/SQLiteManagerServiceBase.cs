/*
 * Service base whose Setup only defers to SystemServiceMonoBehavior's Setup.
 */
using uFrame.Kernel;
using UniRx;

namespace MatchThree
{
    public class SQLiteManagerServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
