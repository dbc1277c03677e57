namespace MatchThree
{
    /// <summary>
    /// View for the Play sub-screen; all of its behaviour comes from PlayScreenViewBase.
    /// </summary>
    public class PlayScreenView : PlayScreenViewBase
    {
    }
}
