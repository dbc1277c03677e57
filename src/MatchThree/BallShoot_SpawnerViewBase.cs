/*
 * Holds a spawner's starting state in serialized fields that are hidden in the Inspector. It also
 * mirrors the view model's Balls collection as child views and turns eight commands into calls on
 * the model's command streams. InitializeViewModel copies each field into
 * BallShoot_SpawnerViewModel and resolves the serialized LastBall view to its view model. When
 * _BindBalls is on, Bind keeps one child view per ball, built by BallsCreateView and reported to
 * BallsAdded and BallsRemoved. Every Execute method sets Sender to the bound view model before
 * calling OnNext.
 */
using System;
using Invert.Common;
using Invert.Data;
using Invert.Json;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
namespace MatchThree {
    public class BallShoot_SpawnerViewBase : uFrame.MVVM.ViewBase {
        
        /// <summary>
        /// Stored as a view so the Inspector can reference a ball object; InitializeViewModel
        /// converts it to that ball's view model.
        /// </summary>
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  uFrame.MVVM.ViewBase _LastBall;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Single _Interval;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _IsMoving;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Active;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  MatchThree.BallShoot_Spawnner _Descirptor;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  MatchThree.BeizureCurvePath _Path;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Prepare;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Busy;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _IsPlaying;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Single _HoleOpeness;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Single _SpinSpeed;
        /// <summary>
        /// FormerlySerializedAs keeps values that were saved under the old field name, so the
        /// rename does not lose serialized data.
        /// </summary>
        [SerializeField]
        [HideInInspector][UFGroup("Balls")]
        
        [FormerlySerializedAsAttribute("_Ballsparent")]
        protected Transform _BallsParent;
        /// <summary>
        /// Passed unchanged as the last argument of BindToViewCollection in Bind.
        /// </summary>
        [SerializeField]
        [HideInInspector][UFGroup("Balls")]
        
        [FormerlySerializedAsAttribute("_BallsviewFirst")]
        protected bool _BallsViewFirst;
        /// <summary>
        /// When false, Bind skips the Balls collection binding, so this class creates and removes
        /// no ball views.
        /// </summary>
        [HideInInspector()][UFToggleGroup("Balls")]
        public bool _BindBalls = true;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(BallShoot_SpawnerViewModel);
            }
        }
        /// <summary>
        /// Casts ViewModelObject directly, so it throws if a different view-model type is bound;
        /// Bind and every Execute method go through it.
        /// </summary>
        public BallShoot_SpawnerViewModel BallShoot_Spawner {
            get {
                return ((BallShoot_SpawnerViewModel)(this.ViewModelObject));
            }
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = ((BallShoot_SpawnerViewModel)(model));
            // A null reference leaves LastBall null, and the as cast also gives null when the
            // view's model is not a BallShoot_BallViewModel.
            viewModel.LastBall = (_LastBall == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_LastBall) as BallShoot_BallViewModel);
            viewModel.Interval = _Interval;
            viewModel.IsMoving = _IsMoving;
            viewModel.Active = _Active;
            viewModel.Descirptor = _Descirptor;
            viewModel.Path = _Path;
            viewModel.Prepare = _Prepare;
            viewModel.Busy = _Busy;
            viewModel.IsPlaying = _IsPlaying;
            viewModel.HoleOpeness = _HoleOpeness;
            viewModel.SpinSpeed = _SpinSpeed;
        }
        public override void Bind() {
            base.Bind();
            if (_BindBalls) {
                // Each ball added to Balls gets a view from BallsCreateView, which is then passed
                // to BallsAdded; the views of removed balls are passed to BallsRemoved.
                ViewBindings.BindToViewCollection<BallShoot_BallViewModel>(this, this.BallShoot_Spawner.Balls , BallsCreateView,BallsAdded, BallsRemoved, _BallsParent, _BallsViewFirst);
            }
        }
        /// <summary>
        /// The default factory hands the view model to InstantiateView; overriding it changes how
        /// each ball view is built.
        /// </summary>
        public virtual uFrame.MVVM.ViewBase BallsCreateView(uFrame.MVVM.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        /// <summary>
        /// Empty by default; an override runs for each ball view that the collection binding adds
        /// or removes.
        /// </summary>
        public virtual void BallsAdded(uFrame.MVVM.ViewBase view) {
        }
        public virtual void BallsRemoved(uFrame.MVVM.ViewBase view) {
        }
        /// <summary>
        /// The parameterless variants build a new command on each call, carrying only Sender.
        /// </summary>
        public virtual void ExecuteBS_StartSpawn() {
            this.BallShoot_Spawner.BS_StartSpawn.OnNext(new BS_StartSpawnCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_SpawnerStop() {
            this.BallShoot_Spawner.BS_SpawnerStop.OnNext(new BS_SpawnerStopCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_SpawnerFinalize() {
            this.BallShoot_Spawner.BS_SpawnerFinalize.OnNext(new BS_SpawnerFinalizeCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_SpawnerMove() {
            this.BallShoot_Spawner.BS_SpawnerMove.OnNext(new BS_SpawnerMoveCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_ShowIntouch() {
            this.BallShoot_Spawner.BS_ShowIntouch.OnNext(new BS_ShowIntouchCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_SpawnerMovingBack() {
            this.BallShoot_Spawner.BS_SpawnerMovingBack.OnNext(new BS_SpawnerMovingBackCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        public virtual void ExecuteBS_SpawnerCalBonus() {
            this.BallShoot_Spawner.BS_SpawnerCalBonus.OnNext(new BS_SpawnerCalBonusCommand() {
                        Sender = this.BallShoot_Spawner
                    });
        }
        /// <summary>
        /// The command-taking variants overwrite whatever Sender the caller set, so the stream
        /// always sees this view's model as the sender.
        /// </summary>
        public virtual void ExecuteBS_StartSpawn(BS_StartSpawnCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_StartSpawn.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnPrepareMap(BS_SpawnPrepareMapCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnPrepareMap.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnerStop(BS_SpawnerStopCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnerStop.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnerFinalize(BS_SpawnerFinalizeCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnerFinalize.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnerMove(BS_SpawnerMoveCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnerMove.OnNext(command);
        }
        public virtual void ExecuteBS_ShowIntouch(BS_ShowIntouchCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_ShowIntouch.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnerMovingBack(BS_SpawnerMovingBackCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnerMovingBack.OnNext(command);
        }
        public virtual void ExecuteBS_SpawnerCalBonus(BS_SpawnerCalBonusCommand command) {
            command.Sender = this.BallShoot_Spawner;
            this.BallShoot_Spawner.BS_SpawnerCalBonus.OnNext(command);
        }
        /// <summary>
        /// SpawnPrepareMap is the only command with a payload: arg becomes the command's Argument,
        /// and this command has no parameterless variant.
        /// </summary>
        public virtual void ExecuteBS_SpawnPrepareMap(BallShoot_Spawnner arg) {
            this.BallShoot_Spawner.BS_SpawnPrepareMap.OnNext(new BS_SpawnPrepareMapCommand() {
                        Sender = this.BallShoot_Spawner,
Argument = arg 
                    });
        }
    }
}
