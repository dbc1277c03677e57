using uFrame.MVVM;

namespace MatchThree
{
    // View model commands of BallShoot_GunnerViewModel; Argument, where present, carries the ExecuteX argument.
    public class BS_FireCommand : ViewModelCommand
    {
    }

    public class BS_GunnerStartCommand : ViewModelCommand
    {
    }

    public class BS_TurnOffCommand : ViewModelCommand
    {
    }

    public class BG_GunnerResetCommand : ViewModelCommand
    {
    }

    public class BG_GunnerLoadBallCommand : ViewModelCommand
    {
    }
}
