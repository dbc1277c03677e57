using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated base of the music toggle; the subclass binds it under a MyServiceRootView.
    /// </summary>
    public class MusicToggleComponentBase : ViewComponent
    {
    }
}
