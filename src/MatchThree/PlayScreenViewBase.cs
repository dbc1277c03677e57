/*
 * Ties the Play sub-screen view to PlayScreenViewModel and gives it back typed as PlayScreen,
 * keeping the identifier SubScreenView uses; initialization and binding only pass through to the
 * base.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the Play sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// PlayScreenViewModel.
    /// </summary>
    public class PlayScreenViewBase : SubScreenView
    {
        public override string DefaultIdentifier
        {
            get
            {
                // Returning the base value leaves the identifier rule unchanged for this screen.
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(PlayScreenViewModel);
            }
        }

        public PlayScreenViewModel PlayScreen
        {
            get
            {
                // The cast gives null while no view model is set, and throws InvalidCastException
                // for any other type.
                return (PlayScreenViewModel)ViewModelObject;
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
