/*
 * Defines the commands a GameRoot view model can receive, each as a subclass of ViewModelCommand.
 * Three of them carry a typed Argument: a save to start from, a category group to play, or a game
 * result. The rest carry no data, so the command's class alone tells them apart.
 */
using MatchThree;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Attributes;


namespace MatchThree
{
    public class GameRoot_StartCommand : ViewModelCommand
    {

        private GameSaveBase _Argument;

        /// <summary>
        /// The setter stores any value, null included, with no check and no other effect.
        /// </summary>
        public GameSaveBase Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    /// <summary>
    /// Payload-free commands like this one are told apart only by their type.
    /// </summary>
    public class GameRoot_ReplayCommand : ViewModelCommand
    {

    }

    public class GameRoot_ClearCommand : ViewModelCommand
    {

    }
    public class GameRoot_HintCommand : ViewModelCommand
    {

    }


    public class GameRoot_PauseCommand : ViewModelCommand
    {

    }

    public class GameRoot_ResumeCommand : ViewModelCommand
    {

    }

    public class GR_PlayACateGroupCommand : ViewModelCommand
    {

        private CategoryGroup _Argument;

        public CategoryGroup Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    /// <summary>
    /// Carries the finished game's result to whoever handles the end of a game.
    /// </summary>
    public class GameRoot_GameEndCommand : ViewModelCommand
    {
        private GameResult _Argument;

        public GameResult Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }

    public class GameRoot_ClearDataCommand : ViewModelCommand
    {

    }

    public class GameRoot_PlayNextCommand : ViewModelCommand
    {

    }

    public class GameRoot_PlayPreviousCommand : ViewModelCommand
    {

    }
}
