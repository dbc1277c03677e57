using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base of the UI binding component placed on a game-root view. GameRootBase is the view model
    /// of the view it is bound to.
    /// </summary>
    public class GameRootBaseBindUIComponentBase : ViewComponent
    {
        public virtual GameRootBaseViewModel GameRootBase
        {
            get
            {
                return (GameRootBaseViewModel)this.View.ViewModelObject;
            }
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
        }
    }
}
