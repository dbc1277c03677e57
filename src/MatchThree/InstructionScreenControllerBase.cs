/*
 * Keeps InstructionScreen view models listed in an injected manager alongside the sub-screen
 * wiring. Initialize lets the base set up Home and Back first and then adds the view model.
 * DisposingViewModel runs the base cleanup and then removes the view model. CreateEmpty supplies
 * the concrete instance using the controller's EventAggregator. Any call to Initialize, Create or
 * dispose before injection reaches a null manager.
 */
namespace MatchThree
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;


    /// <summary>
    /// Controller base for InstructionScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "InstructionScreen" too.
    /// </summary>
    public class InstructionScreenControllerBase : SubScreenController {

        private IViewModelManager _InstructionScreenViewModelManager;

        /// <summary>
        /// Injected under the "InstructionScreen" key; until then it is null.
        /// </summary>
        [Inject("InstructionScreen")]
        public IViewModelManager InstructionScreenViewModelManager {
            get {
                return this._InstructionScreenViewModelManager;
            }
            set {
                this._InstructionScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// Re-filters the manager on every enumeration, so view models added or removed later are
        /// reflected.
        /// </summary>
        public IEnumerable<InstructionScreenViewModel> InstructionScreenViewModels {
            get {
                return InstructionScreenViewModelManager.OfType<InstructionScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws InvalidCastException if the view model passed in is not an
            // InstructionScreenViewModel.
            this.InitializeInstructionScreen(((InstructionScreenViewModel)(viewModel)));
        }

        public virtual InstructionScreenViewModel CreateInstructionScreen() {
            // Each call gets a new GUID string as identifier, so two screens never share one.
            return ((InstructionScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new InstructionScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeInstructionScreen(InstructionScreenViewModel viewModel) {
            this.InstructionScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Undoes the Add in InitializeInstructionScreen once the base disposal has finished.
            this.InstructionScreenViewModelManager.Remove(viewModel);
        }
    }
}
