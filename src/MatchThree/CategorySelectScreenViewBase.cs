/*
 * Binds the CategorySelect sub-screen view to CategorySelectScreenViewModel and hands identifier,
 * view-model setup and binding straight to SubScreenView.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the CategorySelect sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// CategorySelectScreenViewModel.
    /// </summary>
    public class CategorySelectScreenViewBase : SubScreenView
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
                // Must match the type that CategorySelectScreenControllerBase.CreateEmpty builds.
                return typeof(CategorySelectScreenViewModel);
            }
        }

        public CategorySelectScreenViewModel CategorySelectScreen
        {
            get
            {
                // A plain cast: null while nothing is bound, and an exception if another view
                // model type is bound.
                return (CategorySelectScreenViewModel)ViewModelObject;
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
