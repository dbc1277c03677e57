/*
 * Defines the ball-shoot board's commands: BS_PrepareMap carries a BallShootLevel,
 * BS_CreateSpecialBall a BallSpecial and BS_StartSlowing a float, while BS_Stop and
 * BS_BoardMovingBack carry no argument.
 */
using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_GameBoardViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_PrepareMapCommand : ViewModelCommand
    {

        /// <summary>
        /// Null until set; the setter stores null as readily as a level.
        /// </summary>
        private BallShootLevel _Argument;

        public BallShootLevel Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    public class BS_StopCommand : ViewModelCommand
    {
    }

    public class BS_CreateSpecialBallCommand : ViewModelCommand
    {

        private BallSpecial _Argument;

        public BallSpecial Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    public class BS_StartSlowingCommand : ViewModelCommand
    {

        /// <summary>
        /// Any float is stored, including zero and negative values.
        /// </summary>
        private float _Argument;

        public float Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    public class BS_BoardMovingBackCommand : ViewModelCommand
    {
    }
}
