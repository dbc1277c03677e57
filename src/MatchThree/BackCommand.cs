/*
 * View model command type that adds nothing to its uFrame base class.
 */
using uFrame.MVVM;

namespace MatchThree
{
    public class BackCommand : ViewModelCommand
    {
    }
}
