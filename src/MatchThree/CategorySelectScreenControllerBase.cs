/*
 * Registers CategorySelectScreen view models in an injected manager so other code can enumerate
 * them. Initialize lets the sub-screen base wire the view model first, then adds it to the
 * manager. DisposingViewModel runs the base cleanup, then removes it. CreateEmpty builds the
 * concrete instance on this controller's EventAggregator. The manager must be injected before any
 * view model is initialized or disposed, because both paths call it directly.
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
    /// Controller base for CategorySelectScreenViewModel. As a SubScreenController it also wires Home and Back
    /// and lists the view model under "SubScreen"; here it is kept under "CategorySelectScreen" too.
    /// </summary>
    public class CategorySelectScreenControllerBase : SubScreenController {

        private IViewModelManager _CategorySelectScreenViewModelManager;

        /// <summary>
        /// Set by the container under the "CategorySelectScreen" key; it stays null until injection
        /// has run.
        /// </summary>
        [Inject("CategorySelectScreen")]
        public IViewModelManager CategorySelectScreenViewModelManager {
            get {
                return this._CategorySelectScreenViewModelManager;
            }
            set {
                this._CategorySelectScreenViewModelManager = value;
            }
        }

        /// <summary>
        /// A lazy LINQ filter that is evaluated again on each enumeration, yielding only the
        /// manager's CategorySelectScreenViewModel entries.
        /// </summary>
        public IEnumerable<CategorySelectScreenViewModel> CategorySelectScreenViewModels {
            get {
                return CategorySelectScreenViewModelManager.OfType<CategorySelectScreenViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if this controller is handed a view model of
            // another type.
            this.InitializeCategorySelectScreen(((CategorySelectScreenViewModel)(viewModel)));
        }

        public virtual CategorySelectScreenViewModel CreateCategorySelectScreen() {
            // A fresh GUID string gives each created screen a distinct identifier.
            return ((CategorySelectScreenViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new CategorySelectScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeCategorySelectScreen(CategorySelectScreenViewModel viewModel) {
            this.CategorySelectScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Reverses the Add in InitializeCategorySelectScreen, after the base has done its own
            // disposal.
            this.CategorySelectScreenViewModelManager.Remove(viewModel);
        }
    }
}
