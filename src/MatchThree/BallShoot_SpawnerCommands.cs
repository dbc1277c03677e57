/*
 * Declares the spawner's command types. Only BS_SpawnPrepareMapCommand carries data, a
 * BallShoot_Spawnner map descriptor; the others are plain signals whose Sender names the spawner.
 */
using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_SpawnerViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_StartSpawnCommand : ViewModelCommand
    {
    }

    public class BS_SpawnPrepareMapCommand : ViewModelCommand
    {

        /// <summary>
        /// Stored unchecked; BS_SpawnPrepareMapHandler hands it on as arg, which the controller
        /// sets as the spawner's Descirptor.
        /// </summary>
        private BallShoot_Spawnner _Argument;

        public BallShoot_Spawnner Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }

    }

    public class BS_SpawnerStopCommand : ViewModelCommand
    {
    }

    public class BS_SpawnerFinalizeCommand : ViewModelCommand
    {
    }

    public class BS_SpawnerMoveCommand : ViewModelCommand
    {
    }

    public class BS_ShowIntouchCommand : ViewModelCommand
    {
    }

    public class BS_SpawnerMovingBackCommand : ViewModelCommand
    {
    }

    public class BS_SpawnerCalBonusCommand : ViewModelCommand
    {
    }
}
