/*
 * Binds the two background commands to this controller and tracks every background view model in
 * the manager injected as "BallShoot_Background". InitializeBallShoot_Background sets each
 * command's Action to its handler. Executing a command calls that handler, which casts the sender
 * and passes it to an overridable method, together with the argument in the case of BS_BgMoveIn.
 * Both of those methods are empty here, so any behaviour has to come from an override.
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
    /// Routes each background's commands to overridable methods and keeps every background in the
    /// manager injected under "BallShoot_Background".
    /// </summary>
    public class BallShoot_BackgroundControllerBase : Controller {
        
        private uFrame.MVVM.IViewModelManager _BallShoot_BackgroundViewModelManager;
        
        public BallShoot_BackgroundControllerBase() {
        }
        
        [Inject(@"BallShoot_Background")]
        public uFrame.MVVM.IViewModelManager BallShoot_BackgroundViewModelManager {
            get {
                return this._BallShoot_BackgroundViewModelManager;
            }
            set {
                this._BallShoot_BackgroundViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BallShoot_BackgroundViewModel> BallShoot_BackgroundViewModels {
            get {
                return System.Linq.Enumerable.OfType<BallShoot_BackgroundViewModel>(BallShoot_BackgroundViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeBallShoot_Background(((BallShoot_BackgroundViewModel)(viewModel)));
        }
        
        public virtual BallShoot_BackgroundViewModel CreateBallShoot_Background() {
            return ((BallShoot_BackgroundViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new BallShoot_BackgroundViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBallShoot_Background(BallShoot_BackgroundViewModel viewModel) {
            // Assigning Action replaces any handler the command held before.
            viewModel.BS_BgMoveOut.Action = ((System.Action<BS_BgMoveOutCommand>)(this.BS_BgMoveOutHandler));
            viewModel.BS_BgMoveIn.Action = ((System.Action<BS_BgMoveInCommand>)(this.BS_BgMoveInHandler));
            this.BallShoot_BackgroundViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // The base cleanup runs first, and the model leaves this manager afterwards.
            this.BallShoot_BackgroundViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty, so an override that skips the base call loses nothing.
        /// </summary>
        public virtual void BS_BgMoveOut(BallShoot_BackgroundViewModel viewModel) {
        }
        
        public virtual void BS_BgMoveOutHandler(BS_BgMoveOutCommand command) {
            // The as-cast yields null when the sender is not a background view model, and
            // BS_BgMoveOut then receives null.
            this.BS_BgMoveOut(command.Sender as BallShoot_BackgroundViewModel);
        }
        
        public virtual void BS_BgMoveInHandler(BS_BgMoveInCommand command) {
            // Argument is passed through unchanged as arg; a command whose Argument was never set
            // passes false.
            this.BS_BgMoveIn(command.Sender as BallShoot_BackgroundViewModel, command.Argument);
        }
        
        public virtual void BS_BgMoveIn(BallShoot_BackgroundViewModel viewModel, bool arg) {
        }
    }
}
