/*
 * Binds the LevelSelect sub-screen view to LevelSelectScreenViewModel and lets SubScreenView
 * handle the identifier, setup and binding.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the LevelSelect sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// LevelSelectScreenViewModel.
    /// </summary>
    public class LevelSelectScreenViewBase : SubScreenView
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
                // Must match the type that LevelSelectScreenControllerBase.CreateEmpty returns.
                return typeof(LevelSelectScreenViewModel);
            }
        }

        public LevelSelectScreenViewModel LevelSelectScreen
        {
            get
            {
                // A direct cast: null while unbound, and an exception if another view model type
                // is bound.
                return (LevelSelectScreenViewModel)ViewModelObject;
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
