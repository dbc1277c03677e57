/*
 * Adds a Setting-specific registry on top of the sub-screen controller. Initialize lets the
 * sub-screen base act first, then casts to SettingScreenViewModel and calls the overridable
 * InitializeSettingScreen, which adds it to the SettingScreen manager. Disposal does the base
 * cleanup and then removes it from that manager. Passing any other view model type makes the cast
 * throw after the base work is done.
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
    /// Controller base for SettingScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "SettingScreen" too.
    /// </summary>
    public class SettingScreenControllerBase : SubScreenController {

        private IViewModelManager _SettingScreenViewModelManager;

        [Inject("SettingScreen")]
        public IViewModelManager SettingScreenViewModelManager {
            get {
                return this._SettingScreenViewModelManager;
            }
            set {
                this._SettingScreenViewModelManager = value;
            }
        }

        public IEnumerable<SettingScreenViewModel> SettingScreenViewModels {
            get {
                return SettingScreenViewModelManager.OfType<SettingScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeSettingScreen(((SettingScreenViewModel)(viewModel)));
        }

        public virtual SettingScreenViewModel CreateSettingScreen() {
            return ((SettingScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Builds a SettingScreenViewModel on the controller's event aggregator, so this
        /// controller's empty view models are Setting screens rather than plain sub-screens.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new SettingScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeSettingScreen(SettingScreenViewModel viewModel) {
            this.SettingScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.SettingScreenViewModelManager.Remove(viewModel);
        }
    }
}
