/*
 * Controller for MyAudioServiceTestViewModel with no commands or behaviour beyond tracking.
 * CreateMyAudioServiceTest asks the base Create for a view model under a new GUID name, and
 * CreateEmpty supplies the bare instance built with this controller's event aggregator.
 * MyAudioServiceTestViewModels enumerates the tracked models from the injected manager.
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
    /// Tracks every MyAudioServiceTest view model in the injected manager, kept under "MyAudioServiceTest": added on
    /// Initialize, removed on disposal.
    /// </summary>
    public class MyAudioServiceTestControllerBase : Controller {

        private IViewModelManager _MyAudioServiceTestViewModelManager;

        [Inject("MyAudioServiceTest")]
        public IViewModelManager MyAudioServiceTestViewModelManager {
            get {
                return this._MyAudioServiceTestViewModelManager;
            }
            set {
                this._MyAudioServiceTestViewModelManager = value;
            }
        }

        public IEnumerable<MyAudioServiceTestViewModel> MyAudioServiceTestViewModels {
            get {
                // The manager is enumerated afresh each time. Reading this before the manager is
                // injected throws, because OfType rejects a null source.
                return MyAudioServiceTestViewModelManager.OfType<MyAudioServiceTestViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast comes after the base Initialize, so a view model of another type throws
            // here once base setup has already happened.
            this.InitializeMyAudioServiceTest(((MyAudioServiceTestViewModel)(viewModel)));
        }

        public virtual MyAudioServiceTestViewModel CreateMyAudioServiceTest() {
            // Each call passes a new GUID string, giving every created view model its own
            // identifier.
            return ((MyAudioServiceTestViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MyAudioServiceTestViewModel(this.EventAggregator);
        }

        public virtual void InitializeMyAudioServiceTest(MyAudioServiceTestViewModel viewModel) {
            this.MyAudioServiceTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal step; a view model that was never added is simply
            // passed to Remove as well.
            this.MyAudioServiceTestViewModelManager.Remove(viewModel);
        }
    }
}
