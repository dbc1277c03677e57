/*
 * Links each gunner view model to this controller. Initialize casts the view model and calls
 * InitializeBallShoot_Gunner, which points the five command actions at the matching handlers and
 * then registers the view model in the manager. DisposingViewModel removes it again. When a
 * command runs, its handler casts Sender back to a gunner and calls the empty virtual method of
 * the same name, which a subclass overrides to give the command its effect. The manager must be
 * injected before any view model is initialized, since both registration and removal go through
 * it.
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
    /// Routes each gunner's commands to overridable methods and keeps every gunner in the manager
    /// injected under "BallShoot_Gunner".
    /// </summary>
    public class BallShoot_GunnerControllerBase : Controller {
        
        /// <summary>
        /// Backing field of the injected manager; it stays null until injection sets it.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _BallShoot_GunnerViewModelManager;
        
        public BallShoot_GunnerControllerBase() {
        }
        
        [Inject(@"BallShoot_Gunner")]
        public uFrame.MVVM.IViewModelManager BallShoot_GunnerViewModelManager {
            get {
                return this._BallShoot_GunnerViewModelManager;
            }
            set {
                this._BallShoot_GunnerViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The manager is filtered lazily, so each enumeration reflects the current registrations
        /// and skips entries that are not gunners.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BallShoot_GunnerViewModel> BallShoot_GunnerViewModels {
            get {
                return System.Linq.Enumerable.OfType<BallShoot_GunnerViewModel>(BallShoot_GunnerViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The direct cast runs after the base initialization and throws InvalidCastException for a
        /// view model of another type, so no command gets bound.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeBallShoot_Gunner(((BallShoot_GunnerViewModel)(viewModel)));
        }
        
        public virtual BallShoot_GunnerViewModel CreateBallShoot_Gunner() {
            // A new GUID string on every call gives each created gunner its own identifier.
            return ((BallShoot_GunnerViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new BallShoot_GunnerViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Assigning an Action replaces whatever was bound before. An override should call this
        /// base so that the commands still reach the handlers and the gunner is still registered.
        /// </summary>
        public virtual void InitializeBallShoot_Gunner(BallShoot_GunnerViewModel viewModel) {
            viewModel.BS_Fire.Action = ((System.Action<BS_FireCommand>)(this.BS_FireHandler));
            viewModel.BS_GunnerStart.Action = ((System.Action<BS_GunnerStartCommand>)(this.BS_GunnerStartHandler));
            viewModel.BS_TurnOff.Action = ((System.Action<BS_TurnOffCommand>)(this.BS_TurnOffHandler));
            viewModel.BG_GunnerReset.Action = ((System.Action<BG_GunnerResetCommand>)(this.BG_GunnerResetHandler));
            viewModel.BG_GunnerLoadBall.Action = ((System.Action<BG_GunnerLoadBallCommand>)(this.BG_GunnerLoadBallHandler));
            this.BallShoot_GunnerViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.BallShoot_GunnerViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// These are empty defaults, so with no override a command is received and does nothing.
        /// </summary>
        public virtual void BS_Fire(BallShoot_GunnerViewModel viewModel) {
        }
        
        public virtual void BS_GunnerStart(BallShoot_GunnerViewModel viewModel) {
        }
        
        public virtual void BS_TurnOff(BallShoot_GunnerViewModel viewModel) {
        }
        
        public virtual void BG_GunnerReset(BallShoot_GunnerViewModel viewModel) {
        }
        
        public virtual void BG_GunnerLoadBall(BallShoot_GunnerViewModel viewModel) {
        }
        
        /// <summary>
        /// The as cast gives null when Sender is missing or is not a gunner, and that null is
        /// passed on unchecked.
        /// </summary>
        public virtual void BS_FireHandler(BS_FireCommand command) {
            this.BS_Fire(command.Sender as BallShoot_GunnerViewModel);
        }
        
        public virtual void BS_GunnerStartHandler(BS_GunnerStartCommand command) {
            this.BS_GunnerStart(command.Sender as BallShoot_GunnerViewModel);
        }
        
        public virtual void BS_TurnOffHandler(BS_TurnOffCommand command) {
            this.BS_TurnOff(command.Sender as BallShoot_GunnerViewModel);
        }
        
        public virtual void BG_GunnerResetHandler(BG_GunnerResetCommand command) {
            this.BG_GunnerReset(command.Sender as BallShoot_GunnerViewModel);
        }
        
        public virtual void BG_GunnerLoadBallHandler(BG_GunnerLoadBallCommand command) {
            this.BG_GunnerLoadBall(command.Sender as BallShoot_GunnerViewModel);
        }
    }
}
