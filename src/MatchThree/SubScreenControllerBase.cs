/*
 * Wires each sub-screen's commands at initialization: InitializeSubScreen points the Home and Back
 * command actions at HomeHandler and BackHandler, then registers the view model. When a command
 * runs, its handler converts the sender and calls the empty virtual Home or Back, so a subclass
 * overrides those two to react. Disposal removes the view model from the manager after the kernel
 * cleanup.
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
    /// Routes each sub-screen's Home and Back commands to overridable methods and keeps every
    /// sub-screen (of any screen type) in the manager injected under "SubScreen".
    /// </summary>
    public class SubScreenControllerBase : Controller {

        private IViewModelManager _SubScreenViewModelManager;

        [Inject("SubScreen")]
        public IViewModelManager SubScreenViewModelManager {
            get {
                return this._SubScreenViewModelManager;
            }
            set {
                this._SubScreenViewModelManager = value;
            }
        }

        public IEnumerable<SubScreenViewModel> SubScreenViewModels {
            get {
                return SubScreenViewModelManager.OfType<SubScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeSubScreen(((SubScreenViewModel)(viewModel)));
        }

        public virtual SubScreenViewModel CreateSubScreen() {
            return ((SubScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new SubScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeSubScreen(SubScreenViewModel viewModel) {
            // Assigning Action replaces any handler the command had, so the last controller to
            // initialize this view model is the one that reacts.
            viewModel.Home.Action = ((Action<HomeCommand>)(this.HomeHandler));
            viewModel.Back.Action = ((Action<BackCommand>)(this.BackHandler));
            this.SubScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.SubScreenViewModelManager.Remove(viewModel);
        }

        public virtual void Home(SubScreenViewModel viewModel) {
        }

        public virtual void Back(SubScreenViewModel viewModel) {
        }

        public virtual void HomeHandler(HomeCommand command) {
            // The as conversion gives null when the sender is not a SubScreenViewModel, so Home
            // overrides must allow a null argument.
            this.Home(command.Sender as SubScreenViewModel);
        }

        public virtual void BackHandler(BackCommand command) {
            this.Back(command.Sender as SubScreenViewModel);
        }
    }
}
