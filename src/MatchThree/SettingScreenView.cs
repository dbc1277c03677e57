namespace MatchThree
{
    /// <summary>
    /// View for the Setting sub-screen; all of its behaviour comes from SettingScreenViewBase.
    /// </summary>
    public class SettingScreenView : SettingScreenViewBase
    {
    }
}
