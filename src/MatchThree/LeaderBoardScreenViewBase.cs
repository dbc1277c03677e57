/*
 * Binds the LeaderBoard sub-screen view to LeaderBoardScreenViewModel and passes the identifier,
 * setup and binding on to SubScreenView.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the LeaderBoard sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// LeaderBoardScreenViewModel.
    /// </summary>
    public class LeaderBoardScreenViewBase : SubScreenView
    {
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                // Must agree with the type that LeaderBoardScreenControllerBase.CreateEmpty
                // builds.
                return typeof(LeaderBoardScreenViewModel);
            }
        }

        public LeaderBoardScreenViewModel LeaderBoardScreen
        {
            get
            {
                // A direct cast: null with no view model bound, and an exception for any other
                // view model type.
                return (LeaderBoardScreenViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
