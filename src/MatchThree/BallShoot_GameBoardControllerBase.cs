/*
 * Binds the five ball-shoot board commands to this controller and tracks each board view model in
 * the manager injected as "BallShoot_GameBoard". Initialize first runs the inherited
 * GameBoardBaseController initialization and then InitializeBallShoot_GameBoard, which sets each
 * command's Action to a handler and adds the model to the manager. Each handler casts the sender
 * with as, so a sender of another type arrives as null. The handler then forwards the Argument,
 * where the command has one, to an overridable method that is empty here. DisposingViewModel takes
 * the model out of the manager after the inherited cleanup.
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
    /// Routes the ball-shoot board's own commands to overridable methods. The inherited GB_*
    /// commands stay with GameBoardBaseController; each board is kept in the "BallShoot_GameBoard"
    /// manager as well as in the base manager.
    /// </summary>
    public class BallShoot_GameBoardControllerBase : GameBoardBaseController {
        
        private uFrame.MVVM.IViewModelManager _BallShoot_GameBoardViewModelManager;
        
        public BallShoot_GameBoardControllerBase() {
        }
        
        /// <summary>
        /// Set by injection under the name "BallShoot_GameBoard". InitializeBallShoot_GameBoard and
        /// DisposingViewModel use it without a null check, so it must be injected before the first
        /// board is initialized.
        /// </summary>
        [Inject(@"BallShoot_GameBoard")]
        public uFrame.MVVM.IViewModelManager BallShoot_GameBoardViewModelManager {
            get {
                return this._BallShoot_GameBoardViewModelManager;
            }
            set {
                this._BallShoot_GameBoardViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BallShoot_GameBoardViewModel> BallShoot_GameBoardViewModels {
            get {
                // Recomputed on each enumeration, skipping any manager entries that are not
                // BallShoot_GameBoardViewModel.
                return System.Linq.Enumerable.OfType<BallShoot_GameBoardViewModel>(BallShoot_GameBoardViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // Throws InvalidCastException when handed a view model of another type, after the base
            // initialization has already run.
            this.InitializeBallShoot_GameBoard(((BallShoot_GameBoardViewModel)(viewModel)));
        }
        
        public virtual BallShoot_GameBoardViewModel CreateBallShoot_GameBoard() {
            return ((BallShoot_GameBoardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new BallShoot_GameBoardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBallShoot_GameBoard(BallShoot_GameBoardViewModel viewModel) {
            // The inherited commands were already bound by base.Initialize, which runs before this.
            viewModel.BS_PrepareMap.Action = ((System.Action<BS_PrepareMapCommand>)(this.BS_PrepareMapHandler));
            viewModel.BS_Stop.Action = ((System.Action<BS_StopCommand>)(this.BS_StopHandler));
            viewModel.BS_CreateSpecialBall.Action = ((System.Action<BS_CreateSpecialBallCommand>)(this.BS_CreateSpecialBallHandler));
            viewModel.BS_StartSlowing.Action = ((System.Action<BS_StartSlowingCommand>)(this.BS_StartSlowingHandler));
            viewModel.BS_BoardMovingBack.Action = ((System.Action<BS_BoardMovingBackCommand>)(this.BS_BoardMovingBackHandler));
            // The model joins the manager only after all five commands have handlers.
            this.BallShoot_GameBoardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removed from this manager only after the inherited cleanup has run.
            this.BallShoot_GameBoardViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty, like every command method here, so overrides need not call base.
        /// </summary>
        public virtual void BS_Stop(BallShoot_GameBoardViewModel viewModel) {
        }
        
        public virtual void BS_BoardMovingBack(BallShoot_GameBoardViewModel viewModel) {
        }
        
        public virtual void BS_PrepareMapHandler(BS_PrepareMapCommand command) {
            // A PrepareMap command whose level was never set forwards null as arg.
            this.BS_PrepareMap(command.Sender as BallShoot_GameBoardViewModel, command.Argument);
        }
        
        public virtual void BS_StopHandler(BS_StopCommand command) {
            this.BS_Stop(command.Sender as BallShoot_GameBoardViewModel);
        }
        
        public virtual void BS_CreateSpecialBallHandler(BS_CreateSpecialBallCommand command) {
            this.BS_CreateSpecialBall(command.Sender as BallShoot_GameBoardViewModel, command.Argument);
        }
        
        public virtual void BS_StartSlowingHandler(BS_StartSlowingCommand command) {
            // The float is forwarded unchecked, so zero or negative values reach BS_StartSlowing
            // as given.
            this.BS_StartSlowing(command.Sender as BallShoot_GameBoardViewModel, command.Argument);
        }
        
        public virtual void BS_BoardMovingBackHandler(BS_BoardMovingBackCommand command) {
            this.BS_BoardMovingBack(command.Sender as BallShoot_GameBoardViewModel);
        }
        
        public virtual void BS_PrepareMap(BallShoot_GameBoardViewModel viewModel, BallShootLevel arg) {
        }
        
        public virtual void BS_CreateSpecialBall(BallShoot_GameBoardViewModel viewModel, BallSpecial arg) {
        }
        
        public virtual void BS_StartSlowing(BallShoot_GameBoardViewModel viewModel, float arg) {
        }
    }
}
