/*
 * Keeps a registry of game service test view models: Initialize casts the incoming view model and
 * hands it to the overridable InitializeMyGameServiceTest, which adds it to the shared manager.
 * Disposal runs the kernel's own cleanup before removing it. The manager must be injected before
 * InitializeMyGameServiceTest, DisposingViewModel or MyGameServiceTestViewModels run, since each
 * of them reads it.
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
    /// Tracks every MyGameServiceTest view model in the injected manager, kept under "MyGameServiceTest": added on
    /// Initialize, removed on disposal.
    /// </summary>
    public class MyGameServiceTestControllerBase : Controller {

        private IViewModelManager _MyGameServiceTestViewModelManager;

        [Inject("MyGameServiceTest")]
        public IViewModelManager MyGameServiceTestViewModelManager {
            get {
                return this._MyGameServiceTestViewModelManager;
            }
            set {
                this._MyGameServiceTestViewModelManager = value;
            }
        }

        /// <summary>
        /// Filters the manager lazily, so each enumeration sees its current contents and skips
        /// entries of other types.
        /// </summary>
        public IEnumerable<MyGameServiceTestViewModel> MyGameServiceTestViewModels {
            get {
                return MyGameServiceTestViewModelManager.OfType<MyGameServiceTestViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        /// <summary>
        /// A view model of another type makes the cast throw InvalidCastException after
        /// base.Initialize has already run.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMyGameServiceTest(((MyGameServiceTestViewModel)(viewModel)));
        }

        public virtual MyGameServiceTestViewModel CreateMyGameServiceTest() {
            return ((MyGameServiceTestViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MyGameServiceTestViewModel(this.EventAggregator);
        }

        public virtual void InitializeMyGameServiceTest(MyGameServiceTestViewModel viewModel) {
            this.MyGameServiceTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MyGameServiceTestViewModelManager.Remove(viewModel);
        }
    }
}
