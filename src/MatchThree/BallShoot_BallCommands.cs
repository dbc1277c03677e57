/*
 * Defines one command class for each action on a ball view model, and the classes with a payload
 * add a typed Argument. BS_Collide carries another ball view model, BS_Combo an int and
 * BS_BecomeSpecial a BallSpecial, and the movement commands carry a float each. Spawn, burst,
 * blink and the two bomb tests carry nothing.
 */
using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_BallViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_CollideCommand : ViewModelCommand
    {

        /// <summary>
        /// Stays null until set; the setter stores any value, null included.
        /// </summary>
        private BallShoot_BallViewModel _Argument;

        public BallShoot_BallViewModel Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    /// <summary>
    /// Carries no Argument, so only the command's sender identifies the ball.
    /// </summary>
    public class BS_BallSpawnCommand : ViewModelCommand
    {
    }

    public class BS_BurstCommand : ViewModelCommand
    {
    }

    public class BS_MoveForwardCommand : ViewModelCommand
    {

        /// <summary>
        /// The setter stores any float as given, including negative values and NaN; nothing here
        /// checks a range.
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

    public class BS_MoveBackwardCommand : ViewModelCommand
    {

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

    public class BS_PullBackwardCommand : ViewModelCommand
    {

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

    public class BS_ComboCommand : ViewModelCommand
    {

        /// <summary>
        /// Any int is stored, including zero and negative values.
        /// </summary>
        private int _Argument;

        public int Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    public class BS_BlinkCommand : ViewModelCommand
    {
    }

    public class BS_MoveFowardToCommand : ViewModelCommand
    {

        /// <summary>
        /// Stored as given, like the other float arguments.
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

    public class BS_MoveFowardOnlyCommand : ViewModelCommand
    {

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

    public class BS_BecomeSpecialCommand : ViewModelCommand
    {

        /// <summary>
        /// Until it is set, this holds default(BallSpecial), the enum's zero value.
        /// </summary>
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

    public class BS_TestBombHitCommand : ViewModelCommand
    {
    }

    public class BS_TestBombExplodeCommand : ViewModelCommand
    {
    }
}
