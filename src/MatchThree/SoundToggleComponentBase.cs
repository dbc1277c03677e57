using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated base of the sound toggle; the subclass binds it under a MyServiceRootView.
    /// </summary>
    public class SoundToggleComponentBase : ViewComponent
    {
    }
}
