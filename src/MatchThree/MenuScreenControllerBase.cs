/*
 * Adds menu-screen tracking to SubScreenController. Initialize runs the sub-screen setup first and
 * then adds the view model to the manager injected under "MenuScreen". DisposingViewModel removes
 * it from that manager again after the base disposal. MenuScreenViewModels reads the tracked menu
 * screens back from that manager.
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
    /// Controller base for MenuScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "MenuScreen" too.
    /// </summary>
    public class MenuScreenControllerBase : SubScreenController {

        private IViewModelManager _MenuScreenViewModelManager;

        [Inject("MenuScreen")]
        public IViewModelManager MenuScreenViewModelManager {
            get {
                return this._MenuScreenViewModelManager;
            }
            set {
                this._MenuScreenViewModelManager = value;
            }
        }

        public IEnumerable<MenuScreenViewModel> MenuScreenViewModels {
            get {
                // OfType filters the manager's contents on each enumeration. It throws if it is
                // read before the manager is injected, because OfType rejects a null source.
                return MenuScreenViewModelManager.OfType<MenuScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type reaches this
            // controller, and by then the base Initialize has already run.
            this.InitializeMenuScreen(((MenuScreenViewModel)(viewModel)));
        }

        public virtual MenuScreenViewModel CreateMenuScreen() {
            // A new GUID string gives each created menu screen its own identifier.
            return ((MenuScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MenuScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeMenuScreen(MenuScreenViewModel viewModel) {
            this.MenuScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MenuScreenViewModelManager.Remove(viewModel);
        }
    }
}
