namespace MatchThree
{
    /// <summary>
    /// View for a main-menu sub-screen; all of its behaviour comes from SubScreenViewBase.
    /// </summary>
    public class SubScreenView : SubScreenViewBase
    {
    }
}
