/*
 * View model command type with no members beyond its uFrame base.
 */
using uFrame.MVVM;

namespace MatchThree
{
    public class HomeCommand : ViewModelCommand
    {
    }
}
