/*
 * Manages MainMenuRoot view models for a plain Controller, with no sub-screen wiring. Initialize
 * adds each view model to the injected manager after the base Controller setup, and
 * DisposingViewModel removes it after the base cleanup. Alongside the manager, one
 * MainMenuRootViewModel instance is injected for code that needs the single shared root.
 * CreateMainMenuRoot and CreateEmpty let other code make more roots, and each one joins the
 * manager when initialized. Both injected members are null until the container runs.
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
    /// Tracks every MainMenuRoot view model in the injected manager. The manager and the shared
    /// root view model are both injected under the "MainMenuRoot" key.
    /// </summary>
    public class MainMenuRootControllerBase : Controller {

        private IViewModelManager _MainMenuRootViewModelManager;

        private MainMenuRootViewModel _MainMenuRoot;

        [Inject("MainMenuRoot")]
        public IViewModelManager MainMenuRootViewModelManager {
            get {
                return this._MainMenuRootViewModelManager;
            }
            set {
                this._MainMenuRootViewModelManager = value;
            }
        }

        /// <summary>
        /// Shares the "MainMenuRoot" key with the manager but has another type, so it is a separate
        /// injection: one shared instance, not the list of all roots.
        /// </summary>
        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot {
            get {
                return this._MainMenuRoot;
            }
            set {
                this._MainMenuRoot = value;
            }
        }

        /// <summary>
        /// Evaluated again on each enumeration, so it includes roots made later through
        /// CreateMainMenuRoot.
        /// </summary>
        public IEnumerable<MainMenuRootViewModel> MainMenuRootViewModels {
            get {
                return MainMenuRootViewModelManager.OfType<MainMenuRootViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws InvalidCastException for any view model that is not a MainMenuRootViewModel.
            this.InitializeMainMenuRoot(((MainMenuRootViewModel)(viewModel)));
        }

        public virtual MainMenuRootViewModel CreateMainMenuRoot() {
            // A fresh GUID string identifies each new root, so it never collides with the injected
            // shared one.
            return ((MainMenuRootViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MainMenuRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeMainMenuRoot(MainMenuRootViewModel viewModel) {
            this.MainMenuRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removes the root from the manager after the base Controller cleanup.
            this.MainMenuRootViewModelManager.Remove(viewModel);
        }
    }
}
