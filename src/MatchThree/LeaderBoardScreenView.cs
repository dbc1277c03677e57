namespace MatchThree
{
    /// <summary>
    /// View for the LeaderBoard sub-screen; all of its behaviour comes from LeaderBoardScreenViewBase.
    /// </summary>
    public class LeaderBoardScreenView : LeaderBoardScreenViewBase
    {
    }
}
