/*
 * Connects each spawner view model to its command logic. Initialize casts the view model and calls
 * InitializeBallShoot_Spawner, which binds the eight command actions to the handlers below and
 * then registers the view model in the manager; DisposingViewModel unregisters it. Each handler
 * casts the command's Sender back to a spawner and calls the virtual method of the same name.
 * These methods are empty here, and BallShoot_SpawnerController overrides them to start and stop
 * the chain's coroutines. Only BS_SpawnPrepareMap also receives the command's Argument.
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
    /// Routes each spawner's commands to overridable methods and keeps every spawner in the manager
    /// injected under "BallShoot_Spawner".
    /// </summary>
    public class BallShoot_SpawnerControllerBase : Controller {
        
        /// <summary>
        /// Both registration and removal fail with a NullReferenceException while this is unset.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _BallShoot_SpawnerViewModelManager;
        
        public BallShoot_SpawnerControllerBase() {
        }
        
        [Inject(@"BallShoot_Spawner")]
        public uFrame.MVVM.IViewModelManager BallShoot_SpawnerViewModelManager {
            get {
                return this._BallShoot_SpawnerViewModelManager;
            }
            set {
                this._BallShoot_SpawnerViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A lazily filtered view of the manager: each enumeration reads the current contents and
        /// skips any entry that is not a spawner.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BallShoot_SpawnerViewModel> BallShoot_SpawnerViewModels {
            get {
                return System.Linq.Enumerable.OfType<BallShoot_SpawnerViewModel>(BallShoot_SpawnerViewModelManager);
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The cast runs after base.Initialize and throws for a view model of another type, so
        /// nothing gets bound.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeBallShoot_Spawner(((BallShoot_SpawnerViewModel)(viewModel)));
        }
        
        public virtual BallShoot_SpawnerViewModel CreateBallShoot_Spawner() {
            // Each call passes a new GUID string, so no two spawners created here share an
            // identifier.
            return ((BallShoot_SpawnerViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Builds an uninitialized spawner that shares this controller's EventAggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new BallShoot_SpawnerViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Each assignment replaces any earlier Action. BallShoot_SpawnerController's override
        /// calls this method first and then adds its event subscriptions.
        /// </summary>
        public virtual void InitializeBallShoot_Spawner(BallShoot_SpawnerViewModel viewModel) {
            viewModel.BS_StartSpawn.Action = ((System.Action<BS_StartSpawnCommand>)(this.BS_StartSpawnHandler));
            viewModel.BS_SpawnPrepareMap.Action = ((System.Action<BS_SpawnPrepareMapCommand>)(this.BS_SpawnPrepareMapHandler));
            viewModel.BS_SpawnerStop.Action = ((System.Action<BS_SpawnerStopCommand>)(this.BS_SpawnerStopHandler));
            viewModel.BS_SpawnerFinalize.Action = ((System.Action<BS_SpawnerFinalizeCommand>)(this.BS_SpawnerFinalizeHandler));
            viewModel.BS_SpawnerMove.Action = ((System.Action<BS_SpawnerMoveCommand>)(this.BS_SpawnerMoveHandler));
            viewModel.BS_ShowIntouch.Action = ((System.Action<BS_ShowIntouchCommand>)(this.BS_ShowIntouchHandler));
            viewModel.BS_SpawnerMovingBack.Action = ((System.Action<BS_SpawnerMovingBackCommand>)(this.BS_SpawnerMovingBackHandler));
            viewModel.BS_SpawnerCalBonus.Action = ((System.Action<BS_SpawnerCalBonusCommand>)(this.BS_SpawnerCalBonusHandler));
            // Registration comes last, so any spawner found in the manager already has all its
            // commands bound.
            this.BallShoot_SpawnerViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Removal keeps BallShoot_SpawnerViewModels from listing a disposed spawner.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.BallShoot_SpawnerViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// These are empty defaults, so a command without an override is handled and has no effect.
        /// </summary>
        public virtual void BS_StartSpawn(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_SpawnerStop(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_SpawnerFinalize(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_SpawnerMove(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_ShowIntouch(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_SpawnerMovingBack(BallShoot_SpawnerViewModel viewModel) {
        }
        
        public virtual void BS_SpawnerCalBonus(BallShoot_SpawnerViewModel viewModel) {
        }
        
        /// <summary>
        /// Each handler's as cast yields null when Sender is absent or is not a spawner, and that
        /// null is passed on unchecked.
        /// </summary>
        public virtual void BS_StartSpawnHandler(BS_StartSpawnCommand command) {
            this.BS_StartSpawn(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        /// <summary>
        /// Argument is the map descriptor and is passed on as it stands, including null.
        /// </summary>
        public virtual void BS_SpawnPrepareMapHandler(BS_SpawnPrepareMapCommand command) {
            this.BS_SpawnPrepareMap(command.Sender as BallShoot_SpawnerViewModel, command.Argument);
        }
        
        public virtual void BS_SpawnerStopHandler(BS_SpawnerStopCommand command) {
            this.BS_SpawnerStop(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        public virtual void BS_SpawnerFinalizeHandler(BS_SpawnerFinalizeCommand command) {
            this.BS_SpawnerFinalize(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        public virtual void BS_SpawnerMoveHandler(BS_SpawnerMoveCommand command) {
            this.BS_SpawnerMove(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        public virtual void BS_ShowIntouchHandler(BS_ShowIntouchCommand command) {
            this.BS_ShowIntouch(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        public virtual void BS_SpawnerMovingBackHandler(BS_SpawnerMovingBackCommand command) {
            this.BS_SpawnerMovingBack(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        public virtual void BS_SpawnerCalBonusHandler(BS_SpawnerCalBonusCommand command) {
            this.BS_SpawnerCalBonus(command.Sender as BallShoot_SpawnerViewModel);
        }
        
        /// <summary>
        /// Empty default. The override in BallShoot_SpawnerController stops the running coroutines
        /// and resets the spawner for arg.
        /// </summary>
        public virtual void BS_SpawnPrepareMap(BallShoot_SpawnerViewModel viewModel, BallShoot_Spawnner arg) {
        }
    }
}
