namespace MatchThree
{
    /// <summary>
    /// View for the LevelSelect sub-screen; all of its behaviour comes from LevelSelectScreenViewBase.
    /// </summary>
    public class LevelSelectScreenView : LevelSelectScreenViewBase
    {
    }
}
