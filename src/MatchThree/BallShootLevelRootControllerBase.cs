/*
 * Links each ball-shoot level-select view model to this controller and to the view model manager
 * injected as "BallShootLevelRoot". Initialize runs the inherited initialization first and then
 * adds the model to that manager. DisposingViewModel runs the inherited cleanup and then removes
 * the model. The injected manager must be set before either runs, because both use it without a
 * null check.
 */
namespace MatchThree
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// The ball-shoot level-select root adds no commands of its own; InitCategories comes from
    /// LevelSelectRootController. Each root is kept in the "BallShootLevelRoot" manager too.
    /// </summary>
    public class BallShootLevelRootControllerBase : LevelSelectRootController {
        
        private uFrame.MVVM.IViewModelManager _BallShootLevelRootViewModelManager;
        
        public BallShootLevelRootControllerBase() {
        }
        
        [Inject(@"BallShootLevelRoot")]
        public uFrame.MVVM.IViewModelManager BallShootLevelRootViewModelManager {
            get {
                return this._BallShootLevelRootViewModelManager;
            }
            set {
                this._BallShootLevelRootViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BallShootLevelRootViewModel> BallShootLevelRootViewModels {
            get {
                // OfType keeps only this view model type from the manager's entries and is
                // evaluated anew on every enumeration, so it reflects later adds and removes.
                return System.Linq.Enumerable.OfType<BallShootLevelRootViewModel>(BallShootLevelRootViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException when a view model of another type is passed in.
            this.InitializeBallShootLevelRoot(((BallShootLevelRootViewModel)(viewModel)));
        }
        
        public virtual BallShootLevelRootViewModel CreateBallShootLevelRoot() {
            // The cast expects the inherited Create to return the kind of view model that
            // CreateEmpty builds; a new GUID string serves as the identifier.
            return ((BallShootLevelRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new BallShootLevelRootViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBallShootLevelRoot(BallShootLevelRootViewModel viewModel) {
            // The inherited commands were already bound by base.Initialize, which runs before this.
            this.BallShootLevelRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.BallShootLevelRootViewModelManager.Remove(viewModel);
        }
    }
}
