/*
 * A Unity view for the ball-shoot game root that pushes inspector values into its view model and
 * forwards commands to that view model's signals. When the view model is initialized, four
 * serialized fields are copied onto it after the base class has done its own setup. The Execute
 * methods come in pairs: one overload builds a new command, the other accepts a command from the
 * caller and overwrites its Sender. Every overload sets Sender to the same view model whose signal
 * it publishes on.
 */
using System;
using Invert.Core.GraphicDesigner;
using UniRx;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.Events;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using MatchThree;

namespace MatchThree {
    /// <summary>
    /// Extends GameRootViewBase; the typed accessor below assumes ViewModelObject is a
    /// BallShoot_GameRootViewModel.
    /// </summary>
    public class BallShoot_GameRootViewBase : GameRootViewBase {
        
        /// <summary>
        /// These four fields are serialized but hidden in the inspector and grouped as view model
        /// properties; their values matter only when InitializeViewModel copies them onto the view
        /// model.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _OfferAds;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Properties;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public float _SlowTime;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _Difficulty;
        
        /// <summary>
        /// The default identifier for the view.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                // Returned as the view's default identifier.
                return "BallShoot_GameRoot";
            }
        }
        
        /// <summary>
        /// The view model type for this element.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(BallShoot_GameRootViewModel);
            }
        }
        
        /// <summary>
        /// The underlying view model for this view.
        /// </summary>
        public BallShoot_GameRootViewModel BallShoot_GameRoot {
            get {
                // A direct cast: a view model of another type throws InvalidCastException, and
                // with no view model it returns null, so every Execute method below would then
                // throw NullReferenceException.
                return ((BallShoot_GameRootViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Used to initialize the view model.
        /// </summary>
        /// <param name="model">The view model instance.</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            // base.InitializeViewModel runs first, so the four values copied afterwards overwrite
            // anything the base set for the same properties.
            base.InitializeViewModel(model);
            BallShoot_GameRootViewModel concreteViewModel = ((BallShoot_GameRootViewModel)(model));
            concreteViewModel.OfferAds = this._OfferAds;
            concreteViewModel.Properties = this._Properties;
            concreteViewModel.SlowTime = this._SlowTime;
            concreteViewModel.Difficulty = this._Difficulty;
        }
        
        /// <summary>
        /// Initialize the bindings for this view.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Builds a new command with only Sender set and publishes it on the view model's signal.
        /// </summary>
        public virtual void ExecuteBS_TimerBallCheck() {
            this.BallShoot_GameRoot.BS_TimerBallCheck.OnNext(new BS_TimerBallCheckCommand() {
                        Sender = this.BallShoot_GameRoot});
        }
        
        public virtual void ExecuteBS_GiveAnRetry() {
            this.BallShoot_GameRoot.BS_GiveAnRetry.OnNext(new BS_GiveAnRetryCommand() {
                        Sender = this.BallShoot_GameRoot});
        }
        
        /// <summary>
        /// Overwrites whatever Sender the caller placed on the command before publishing it.
        /// </summary>
        public virtual void ExecuteBS_TimerBallCheck(BS_TimerBallCheckCommand command) {
            command.Sender = this.BallShoot_GameRoot;
            this.BallShoot_GameRoot.BS_TimerBallCheck.OnNext(command);
        }
        
        public virtual void ExecuteBS_CustomContinue(BS_CustomContinueCommand command) {
            command.Sender = this.BallShoot_GameRoot;
            this.BallShoot_GameRoot.BS_CustomContinue.OnNext(command);
        }
        
        public virtual void ExecuteBS_OfferAdsRespond(BS_OfferAdsRespondCommand command) {
            command.Sender = this.BallShoot_GameRoot;
            this.BallShoot_GameRoot.BS_OfferAdsRespond.OnNext(command);
        }
        
        public virtual void ExecuteBS_GiveAnRetry(BS_GiveAnRetryCommand command) {
            command.Sender = this.BallShoot_GameRoot;
            this.BallShoot_GameRoot.BS_GiveAnRetry.OnNext(command);
        }
        
        /// <summary>
        /// Publishes a new command with both Sender and the bool Argument set;
        /// ExecuteBS_OfferAdsRespond(bool) below works the same way.
        /// </summary>
        public virtual void ExecuteBS_CustomContinue(bool arg) {
            this.BallShoot_GameRoot.BS_CustomContinue.OnNext(new BS_CustomContinueCommand() {
                        Sender = this.BallShoot_GameRoot, 
                        Argument = arg});
        }
        
        public virtual void ExecuteBS_OfferAdsRespond(bool arg) {
            this.BallShoot_GameRoot.BS_OfferAdsRespond.OnNext(new BS_OfferAdsRespondCommand() {
                        Sender = this.BallShoot_GameRoot, 
                        Argument = arg});
        }
    }
}
