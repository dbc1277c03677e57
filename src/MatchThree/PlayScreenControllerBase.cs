/*
 * Adds a Play-specific registry on top of the sub-screen controller. Initialize first lets the
 * sub-screen base handle the view model, then casts it to PlayScreenViewModel and hands it to the
 * overridable InitializePlayScreen, which adds it to the PlayScreen manager. Disposal mirrors
 * this, with the base cleanup before removal. A view model of another type reaches the cast after
 * the base has handled it, and the cast then throws.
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
    /// Controller base for PlayScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "PlayScreen" too.
    /// </summary>
    public class PlayScreenControllerBase : SubScreenController {

        private IViewModelManager _PlayScreenViewModelManager;

        [Inject("PlayScreen")]
        public IViewModelManager PlayScreenViewModelManager {
            get {
                return this._PlayScreenViewModelManager;
            }
            set {
                this._PlayScreenViewModelManager = value;
            }
        }

        public IEnumerable<PlayScreenViewModel> PlayScreenViewModels {
            get {
                return PlayScreenViewModelManager.OfType<PlayScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializePlayScreen(((PlayScreenViewModel)(viewModel)));
        }

        /// <summary>
        /// The random GUID string gives each created Play screen its own identifier.
        /// </summary>
        public virtual PlayScreenViewModel CreatePlayScreen() {
            return ((PlayScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new PlayScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializePlayScreen(PlayScreenViewModel viewModel) {
            this.PlayScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.PlayScreenViewModelManager.Remove(viewModel);
        }
    }
}
