/*
 * Binds the Instruction sub-screen view to InstructionScreenViewModel and leaves the identifier,
 * setup and binding to SubScreenView.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Generated view base for the Instruction sub-screen: the sub-screen bindings (IsActive, Home, Back) on a
    /// InstructionScreenViewModel.
    /// </summary>
    public class InstructionScreenViewBase : SubScreenView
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
                // Must agree with the type that InstructionScreenControllerBase.CreateEmpty
                // returns.
                return typeof(InstructionScreenViewModel);
            }
        }

        public InstructionScreenViewModel InstructionScreen
        {
            get
            {
                // A direct cast: null when unbound, and an exception if a different view model
                // type is bound.
                return (InstructionScreenViewModel)ViewModelObject;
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
