/*
 * Ties the Setting sub-screen view to SettingScreenViewModel and gives it back typed as
 * SettingScreen, keeping the identifier SubScreenView uses; initialization and binding only pass
 * through to the base.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the Setting sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// SettingScreenViewModel.
    /// </summary>
    public class SettingScreenViewBase : SubScreenView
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
                return typeof(SettingScreenViewModel);
            }
        }

        public SettingScreenViewModel SettingScreen
        {
            get
            {
                // The cast gives null while no view model is set, and throws InvalidCastException
                // for any other type.
                return (SettingScreenViewModel)ViewModelObject;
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
