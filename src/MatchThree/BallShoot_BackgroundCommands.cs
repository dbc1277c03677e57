using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_BackgroundViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_BgMoveOutCommand : ViewModelCommand
    {
    }

    public class BS_BgMoveInCommand : ViewModelCommand
    {

        private bool _Argument;

        public bool Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }
}
