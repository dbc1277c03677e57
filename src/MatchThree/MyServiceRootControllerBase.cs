/*
 * Registers service root view models in the injected manager and also holds one injected root
 * instance. Initialize runs the kernel base, casts to MyServiceRootViewModel and calls the
 * overridable InitializeMyServiceRoot, which adds it to the manager. Disposal calls the base
 * cleanup and then removes the view model. The injected root and the manager are separate members.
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
    /// Tracks every MyServiceRoot view model in the injected manager. The manager and the shared
    /// root view model are both injected under the "MyServiceRoot" key.
    /// </summary>
    public class MyServiceRootControllerBase : Controller {

        private IViewModelManager _MyServiceRootViewModelManager;

        private MyServiceRootViewModel _MyServiceRoot;

        [Inject("MyServiceRoot")]
        public IViewModelManager MyServiceRootViewModelManager {
            get {
                return this._MyServiceRootViewModelManager;
            }
            set {
                this._MyServiceRootViewModelManager = value;
            }
        }

        /// <summary>
        /// Nothing in this class adds this instance to the manager; it is listed there only if it
        /// also passes through Initialize.
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot {
            get {
                return this._MyServiceRoot;
            }
            set {
                this._MyServiceRoot = value;
            }
        }

        public IEnumerable<MyServiceRootViewModel> MyServiceRootViewModels {
            get {
                return MyServiceRootViewModelManager.OfType<MyServiceRootViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMyServiceRoot(((MyServiceRootViewModel)(viewModel)));
        }

        public virtual MyServiceRootViewModel CreateMyServiceRoot() {
            return ((MyServiceRootViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MyServiceRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeMyServiceRoot(MyServiceRootViewModel viewModel) {
            this.MyServiceRootViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Base cleanup runs first, then removal; removing the injected root this way does not
        /// clear the MyServiceRoot property.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MyServiceRootViewModelManager.Remove(viewModel);
        }
    }
}
