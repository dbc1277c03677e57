/*
 * Binds the four ball-shoot game root commands to this controller and tracks each game root view
 * model in the manager injected as "BallShoot_GameRoot". Initialize runs the inherited
 * GameRootBaseController initialization before InitializeBallShoot_GameRoot, which assigns each
 * command's Action to its handler and then adds the model to the manager. A handler casts the
 * sender with as and calls an overridable method, passing the bool Argument for BS_CustomContinue
 * and BS_OfferAdsRespond. Those methods are empty here. DisposingViewModel removes the model from
 * the manager after the inherited cleanup.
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
    /// Routes the ball-shoot game root's own commands to overridable methods. The GameRoot_*
    /// commands and the win/lose listeners come from GameRootBaseController.
    /// </summary>
    public class BallShoot_GameRootControllerBase : GameRootBaseController {
        
        private uFrame.MVVM.IViewModelManager _BallShoot_GameRootViewModelManager;
        
        public BallShoot_GameRootControllerBase() {
        }
        
        /// <summary>
        /// Must be injected before the first game root is initialized or disposed, because both
        /// paths use it without a null check.
        /// </summary>
        [Inject(@"BallShoot_GameRoot")]
        public uFrame.MVVM.IViewModelManager BallShoot_GameRootViewModelManager {
            get {
                return this._BallShoot_GameRootViewModelManager;
            }
            set {
                this._BallShoot_GameRootViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BallShoot_GameRootViewModel> BallShoot_GameRootViewModels {
            get {
                // Filters lazily, so each enumeration sees the manager as it is at that moment.
                return System.Linq.Enumerable.OfType<BallShoot_GameRootViewModel>(BallShoot_GameRootViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // A view model of another type throws InvalidCastException here, after the base
            // initialization has run.
            this.InitializeBallShoot_GameRoot(((BallShoot_GameRootViewModel)(viewModel)));
        }
        
        public virtual BallShoot_GameRootViewModel CreateBallShoot_GameRoot() {
            return ((BallShoot_GameRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new BallShoot_GameRootViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBallShoot_GameRoot(BallShoot_GameRootViewModel viewModel) {
            // The inherited commands were already bound by base.Initialize, which runs before this.
            viewModel.BS_TimerBallCheck.Action = ((System.Action<BS_TimerBallCheckCommand>)(this.BS_TimerBallCheckHandler));
            viewModel.BS_CustomContinue.Action = ((System.Action<BS_CustomContinueCommand>)(this.BS_CustomContinueHandler));
            viewModel.BS_OfferAdsRespond.Action = ((System.Action<BS_OfferAdsRespondCommand>)(this.BS_OfferAdsRespondHandler));
            viewModel.BS_GiveAnRetry.Action = ((System.Action<BS_GiveAnRetryCommand>)(this.BS_GiveAnRetryHandler));
            // Added only after all four commands are bound.
            this.BallShoot_GameRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Base cleanup runs first, then the model is removed from this manager.
            this.BallShoot_GameRootViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty, so overrides lose nothing by skipping the base call.
        /// </summary>
        public virtual void BS_TimerBallCheck(BallShoot_GameRootViewModel viewModel) {
        }
        
        public virtual void BS_GiveAnRetry(BallShoot_GameRootViewModel viewModel) {
        }
        
        public virtual void BS_TimerBallCheckHandler(BS_TimerBallCheckCommand command) {
            this.BS_TimerBallCheck(command.Sender as BallShoot_GameRootViewModel);
        }
        
        public virtual void BS_CustomContinueHandler(BS_CustomContinueCommand command) {
            // A command whose Argument was never set forwards false.
            this.BS_CustomContinue(command.Sender as BallShoot_GameRootViewModel, command.Argument);
        }
        
        public virtual void BS_OfferAdsRespondHandler(BS_OfferAdsRespondCommand command) {
            // A sender that is not a BallShoot_GameRootViewModel reaches BS_OfferAdsRespond as
            // null.
            this.BS_OfferAdsRespond(command.Sender as BallShoot_GameRootViewModel, command.Argument);
        }
        
        public virtual void BS_GiveAnRetryHandler(BS_GiveAnRetryCommand command) {
            this.BS_GiveAnRetry(command.Sender as BallShoot_GameRootViewModel);
        }
        
        public virtual void BS_CustomContinue(BallShoot_GameRootViewModel viewModel, bool arg) {
        }
        
        public virtual void BS_OfferAdsRespond(BallShoot_GameRootViewModel viewModel, bool arg) {
        }
    }
}
