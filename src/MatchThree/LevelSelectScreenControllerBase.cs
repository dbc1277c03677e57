/*
 * Keeps LevelSelectScreen view models registered in an injected manager. Initialize runs the
 * sub-screen base first so Home and Back are wired, then adds the view model. DisposingViewModel
 * runs the base cleanup, then removes the view model. CreateEmpty makes the concrete instance with
 * the controller's EventAggregator. The manager must be injected before any view model passes
 * through Initialize or disposal, because both call it directly.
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
    /// Controller base for LevelSelectScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "LevelSelectScreen" too.
    /// </summary>
    public class LevelSelectScreenControllerBase : SubScreenController {

        private IViewModelManager _LevelSelectScreenViewModelManager;

        /// <summary>
        /// Injected under the "LevelSelectScreen" key; it is null until the container fills it.
        /// </summary>
        [Inject("LevelSelectScreen")]
        public IViewModelManager LevelSelectScreenViewModelManager {
            get {
                return this._LevelSelectScreenViewModelManager;
            }
            set {
                this._LevelSelectScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// Lazy and re-evaluated per enumeration, yielding only LevelSelectScreenViewModel entries.
        /// </summary>
        public IEnumerable<LevelSelectScreenViewModel> LevelSelectScreenViewModels {
            get {
                return LevelSelectScreenViewModelManager.OfType<LevelSelectScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws InvalidCastException if the view model is not a LevelSelectScreenViewModel.
            this.InitializeLevelSelectScreen(((LevelSelectScreenViewModel)(viewModel)));
        }

        public virtual LevelSelectScreenViewModel CreateLevelSelectScreen() {
            // A new GUID string per call gives each screen its own identifier.
            return ((LevelSelectScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new LevelSelectScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeLevelSelectScreen(LevelSelectScreenViewModel viewModel) {
            this.LevelSelectScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Undoes InitializeLevelSelectScreen's Add once the base disposal is done.
            this.LevelSelectScreenViewModelManager.Remove(viewModel);
        }
    }
}
