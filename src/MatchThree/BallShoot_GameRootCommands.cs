/*
 * Defines the ball-shoot game root's commands: BS_CustomContinue and BS_OfferAdsRespond carry a
 * bool, while BS_TimerBallCheck and BS_GiveAnRetry carry none.
 */
using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_GameRootViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_TimerBallCheckCommand : ViewModelCommand
    {
    }

    public class BS_CustomContinueCommand : ViewModelCommand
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

    public class BS_OfferAdsRespondCommand : ViewModelCommand
    {

        /// <summary>
        /// False until set; the setter stores the value as given.
        /// </summary>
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

    public class BS_GiveAnRetryCommand : ViewModelCommand
    {
    }
}
