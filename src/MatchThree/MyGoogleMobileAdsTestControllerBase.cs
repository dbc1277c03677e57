/*
 * Registers ads test view models with the shared manager. Initialize lets the kernel base run
 * first, then casts and calls the overridable InitializeMyGoogleMobileAdsTest, which adds the view
 * model. DisposingViewModel reverses this after the base cleanup. A subclass that overrides
 * InitializeMyGoogleMobileAdsTest must call the base, or the view model is never listed.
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
    /// Tracks every MyGoogleMobileAdsTest view model in the injected manager, kept under "MyGoogleMobileAdsTest": added on
    /// Initialize, removed on disposal.
    /// </summary>
    public class MyGoogleMobileAdsTestControllerBase : Controller {

        private IViewModelManager _MyGoogleMobileAdsTestViewModelManager;

        [Inject("MyGoogleMobileAdsTest")]
        public IViewModelManager MyGoogleMobileAdsTestViewModelManager {
            get {
                return this._MyGoogleMobileAdsTestViewModelManager;
            }
            set {
                this._MyGoogleMobileAdsTestViewModelManager = value;
            }
        }

        public IEnumerable<MyGoogleMobileAdsTestViewModel> MyGoogleMobileAdsTestViewModels {
            get {
                // Evaluated on each enumeration, so it reflects the manager as it is then, keeping
                // only this view model type.
                return MyGoogleMobileAdsTestViewModelManager.OfType<MyGoogleMobileAdsTestViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMyGoogleMobileAdsTest(((MyGoogleMobileAdsTestViewModel)(viewModel)));
        }

        public virtual MyGoogleMobileAdsTestViewModel CreateMyGoogleMobileAdsTest() {
            // Each call passes a new GUID string as the identifier, so every created view model
            // gets a distinct identifier.
            return ((MyGoogleMobileAdsTestViewModel)(this.Create(Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            return new MyGoogleMobileAdsTestViewModel(this.EventAggregator);
        }

        public virtual void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel) {
            this.MyGoogleMobileAdsTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.MyGoogleMobileAdsTestViewModelManager.Remove(viewModel);
        }
    }
}
