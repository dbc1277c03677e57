/*
 * Keeps LeaderBoardScreen view models in an injected manager next to the sub-screen wiring.
 * Initialize lets the base set up Home and Back first, then adds the view model.
 * DisposingViewModel runs the base cleanup, then removes the view model. CreateEmpty builds the
 * concrete instance on the controller's EventAggregator. Nothing here may run before the manager
 * is injected, since Initialize and dispose call it directly.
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
    /// Controller base for LeaderBoardScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "LeaderBoardScreen" too.
    /// </summary>
    public class LeaderBoardScreenControllerBase : SubScreenController {

        private IViewModelManager _LeaderBoardScreenViewModelManager;

        /// <summary>
        /// Filled by the container under the "LeaderBoardScreen" key; it is null before injection.
        /// </summary>
        [Inject("LeaderBoardScreen")]
        public IViewModelManager LeaderBoardScreenViewModelManager {
            get {
                return this._LeaderBoardScreenViewModelManager;
            }
            set {
                this._LeaderBoardScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// A deferred OfType filter, evaluated again each time it is enumerated.
        /// </summary>
        public IEnumerable<LeaderBoardScreenViewModel> LeaderBoardScreenViewModels {
            get {
                return LeaderBoardScreenViewModelManager.OfType<LeaderBoardScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws InvalidCastException if the view model is not a LeaderBoardScreenViewModel.
            this.InitializeLeaderBoardScreen(((LeaderBoardScreenViewModel)(viewModel)));
        }

        public virtual LeaderBoardScreenViewModel CreateLeaderBoardScreen() {
            // A fresh GUID string keeps every created screen's identifier unique.
            return ((LeaderBoardScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new LeaderBoardScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeLeaderBoardScreen(LeaderBoardScreenViewModel viewModel) {
            this.LeaderBoardScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Reverses InitializeLeaderBoardScreen's Add after the base disposal.
            this.LeaderBoardScreenViewModelManager.Remove(viewModel);
        }
    }
}
