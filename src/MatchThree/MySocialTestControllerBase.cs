/*
 * Registers social test view models in the shared manager. Initialize calls the base, casts, and
 * passes the view model to the overridable InitializeMySocialTest, which does the adding.
 * DisposingViewModel calls the base cleanup and then removes the view model. Every member that
 * touches the manager needs it injected first.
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
    /// Tracks every MySocialTest view model in the injected manager, kept under "MySocialTest": added on
    /// Initialize, removed on disposal.
    /// </summary>
    public class MySocialTestControllerBase : Controller {

        private IViewModelManager _MySocialTestViewModelManager;

        [Inject("MySocialTest")]
        public IViewModelManager MySocialTestViewModelManager {
            get {
                return this._MySocialTestViewModelManager;
            }
            set {
                this._MySocialTestViewModelManager = value;
            }
        }

        public IEnumerable<MySocialTestViewModel> MySocialTestViewModels {
            get {
                // Deferred filter over the manager, so results follow later additions and
                // removals.
                return MySocialTestViewModelManager.OfType<MySocialTestViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMySocialTest(((MySocialTestViewModel)(viewModel)));
        }

        public virtual MySocialTestViewModel CreateMySocialTest() {
            return ((MySocialTestViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MySocialTestViewModel(this.EventAggregator);
        }

        public virtual void InitializeMySocialTest(MySocialTestViewModel viewModel) {
            this.MySocialTestViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// A view model never added is passed to Remove as well; the base cleanup has already run
        /// by then.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MySocialTestViewModelManager.Remove(viewModel);
        }
    }
}
