/*
 * Acts as the base controller for ball view models. Initializing a ball points each of its
 * thirteen command slots at a handler here and adds the ball to an injected view model manager,
 * and disposing the ball removes it again. Each handler reads the command's sender as a ball view
 * model and passes it, with the command's argument where there is one, to a virtual method whose
 * body is empty. A command therefore has no effect beyond this dispatch unless that method is
 * overridden. Only the collide handler also publishes its command.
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
    using uFrame.MVVM.Models;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    
    
    public class BallShoot_BallControllerBase : Controller {
        
        /// <summary>
        /// Holds the registry that BallShoot_BallViewModels reads, InitializeBallShoot_Ball adds to
        /// and DisposingViewModel removes from.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _BallShoot_BallViewModelManager;

        private BallShoot_GameRootViewModel _BallShoot_GameRoot;
        public BallShoot_BallControllerBase() {
        }
        
        /// <summary>
        /// The key picks which manager the container injects; it must be set before Initialize or
        /// DisposingViewModel runs, as both dereference it.
        /// </summary>
        [Inject(@"BallShoot_Ball")]
        public uFrame.MVVM.IViewModelManager BallShoot_BallViewModelManager {
            get {
                return this._BallShoot_BallViewModelManager;
            }
            set {
                this._BallShoot_BallViewModelManager = value;
            }
        }
        
        [Inject(@"BallShoot_GameRoot")]
        public BallShoot_GameRootViewModel BallShoot_GameRoot {
            get {
                return this._BallShoot_GameRoot;
            }
            set {
                this._BallShoot_GameRoot = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<BallShoot_BallViewModel> BallShoot_BallViewModels {
            get {
                // Filters lazily, so each enumeration reads the manager's current contents and
                // skips any entry that is not a ball view model.
                return System.Linq.Enumerable.OfType<BallShoot_BallViewModel>(BallShoot_BallViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The direct cast throws InvalidCastException for a view model of another type, unlike the
        /// handlers, which use "as" and get null instead.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeBallShoot_Ball(((BallShoot_BallViewModel)(viewModel)));
        }
        
        public virtual BallShoot_BallViewModel CreateBallShoot_Ball() {
            // A fresh GUID string is the identifier passed to Create, so two calls never share
            // one; the cast throws if Create hands back anything other than a ball view model.
            return ((BallShoot_BallViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// The new view model gets this controller's event aggregator, the same one the Publish
        /// call in the collide handler uses.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new BallShoot_BallViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// After this, invoking any of the ball's commands runs the matching handler below; a
        /// command left unassigned here would not reach this controller.
        /// </summary>
        public virtual void InitializeBallShoot_Ball(BallShoot_BallViewModel viewModel) {
            viewModel.BS_Collide.Action = ((System.Action<BS_CollideCommand>)(this.BS_CollideHandler));
            viewModel.BS_BallSpawn.Action = ((System.Action<BS_BallSpawnCommand>)(this.BS_BallSpawnHandler));
            viewModel.BS_Burst.Action = ((System.Action<BS_BurstCommand>)(this.BS_BurstHandler));
            viewModel.BS_MoveForward.Action = ((System.Action<BS_MoveForwardCommand>)(this.BS_MoveForwardHandler));
            viewModel.BS_MoveBackward.Action = ((System.Action<BS_MoveBackwardCommand>)(this.BS_MoveBackwardHandler));
            viewModel.BS_PullBackward.Action = ((System.Action<BS_PullBackwardCommand>)(this.BS_PullBackwardHandler));
            viewModel.BS_Combo.Action = ((System.Action<BS_ComboCommand>)(this.BS_ComboHandler));
            viewModel.BS_Blink.Action = ((System.Action<BS_BlinkCommand>)(this.BS_BlinkHandler));
            viewModel.BS_MoveFowardTo.Action = ((System.Action<BS_MoveFowardToCommand>)(this.BS_MoveFowardToHandler));
            viewModel.BS_MoveFowardOnly.Action = ((System.Action<BS_MoveFowardOnlyCommand>)(this.BS_MoveFowardOnlyHandler));
            viewModel.BS_BecomeSpecial.Action = ((System.Action<BS_BecomeSpecialCommand>)(this.BS_BecomeSpecialHandler));
            viewModel.BS_TestBombHit.Action = ((System.Action<BS_TestBombHitCommand>)(this.BS_TestBombHitHandler));
            viewModel.BS_TestBombExplode.Action = ((System.Action<BS_TestBombExplodeCommand>)(this.BS_TestBombExplodeHandler));
            // Registration comes after wiring, so any ball listed by BallShoot_BallViewModels
            // already has every command routed.
            this.BallShoot_BallViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Without this removal, disposed balls would keep appearing in
            // BallShoot_BallViewModels.
            this.BallShoot_BallViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// The no-argument hooks (spawn, burst, blink and both test-bomb hooks) receive only the
        /// ball that sent the command.
        /// </summary>
        public virtual void BS_BallSpawn(BallShoot_BallViewModel viewModel) {
        }
        
        public virtual void BS_Burst(BallShoot_BallViewModel viewModel) {
        }
        
        public virtual void BS_Blink(BallShoot_BallViewModel viewModel) {
        }
        
        public virtual void BS_TestBombHit(BallShoot_BallViewModel viewModel) {
        }
        
        public virtual void BS_TestBombExplode(BallShoot_BallViewModel viewModel) {
        }
        
        /// <summary>
        /// The collide override runs first and the command is published afterwards, so subscribers
        /// react only once BS_Collide has returned.
        /// </summary>
        public virtual void BS_CollideHandler(BS_CollideCommand command) {
            // If the sender is not a ball view model, "as" yields null and the override receives a
            // null viewModel, so every override should tolerate that.
            this.BS_Collide(command.Sender as BallShoot_BallViewModel, command.Argument);
            this.Publish(command);
        }
        
        /// <summary>
        /// Commands without an argument pass only the sender; this shape repeats for burst, blink
        /// and the two test-bomb handlers.
        /// </summary>
        public virtual void BS_BallSpawnHandler(BS_BallSpawnCommand command) {
            this.BS_BallSpawn(command.Sender as BallShoot_BallViewModel);
        }
        
        public virtual void BS_BurstHandler(BS_BurstCommand command) {
            this.BS_Burst(command.Sender as BallShoot_BallViewModel);
        }
        
        public virtual void BS_MoveForwardHandler(BS_MoveForwardCommand command) {
            // The float argument is forwarded unchanged, so any range checks belong in the
            // override.
            this.BS_MoveForward(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_MoveBackwardHandler(BS_MoveBackwardCommand command) {
            this.BS_MoveBackward(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_PullBackwardHandler(BS_PullBackwardCommand command) {
            this.BS_PullBackward(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_ComboHandler(BS_ComboCommand command) {
            this.BS_Combo(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_BlinkHandler(BS_BlinkCommand command) {
            this.BS_Blink(command.Sender as BallShoot_BallViewModel);
        }
        
        public virtual void BS_MoveFowardToHandler(BS_MoveFowardToCommand command) {
            this.BS_MoveFowardTo(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_MoveFowardOnlyHandler(BS_MoveFowardOnlyCommand command) {
            this.BS_MoveFowardOnly(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_BecomeSpecialHandler(BS_BecomeSpecialCommand command) {
            this.BS_BecomeSpecial(command.Sender as BallShoot_BallViewModel, command.Argument);
        }
        
        public virtual void BS_TestBombHitHandler(BS_TestBombHitCommand command) {
            this.BS_TestBombHit(command.Sender as BallShoot_BallViewModel);
        }
        
        public virtual void BS_TestBombExplodeHandler(BS_TestBombExplodeCommand command) {
            this.BS_TestBombExplode(command.Sender as BallShoot_BallViewModel);
        }
        
        /// <summary>
        /// Receives the ball that sent the command and, as arg, the other ball taken from the
        /// command's argument.
        /// </summary>
        public virtual void BS_Collide(BallShoot_BallViewModel viewModel, BallShoot_BallViewModel arg) {
        }
        
        /// <summary>
        /// The move hooks below all take a float; the base class applies no range or sign rule to
        /// it.
        /// </summary>
        public virtual void BS_MoveForward(BallShoot_BallViewModel viewModel, float arg) {
        }
        
        public virtual void BS_MoveBackward(BallShoot_BallViewModel viewModel, float arg) {
        }
        
        public virtual void BS_PullBackward(BallShoot_BallViewModel viewModel, float arg) {
        }
        
        /// <summary>
        /// The int argument arrives exactly as the command carried it.
        /// </summary>
        public virtual void BS_Combo(BallShoot_BallViewModel viewModel, int arg) {
        }
        
        public virtual void BS_MoveFowardTo(BallShoot_BallViewModel viewModel, float arg) {
        }
        
        public virtual void BS_MoveFowardOnly(BallShoot_BallViewModel viewModel, float arg) {
        }
        
        /// <summary>
        /// Receives the BallSpecial value from the command unchanged; the empty body leaves the
        /// ball as it was.
        /// </summary>
        public virtual void BS_BecomeSpecial(BallShoot_BallViewModel viewModel, BallSpecial arg) {
        }
    }
}
