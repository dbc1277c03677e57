/*
 * Holds the background view model's starting state in serialized fields that are hidden in the
 * Inspector, and exposes its two commands as Execute methods. InitializeViewModel copies the four
 * fields into the model when it is set up. Each Execute method pushes a command onto the
 * BS_BgMoveIn or BS_BgMoveOut stream with Sender set to the bound view model, and
 * BallShoot_BackgroundView subscribes to those streams.
 */
using System;
using System.Collections.Generic;
using Invert.Common;
using Invert.Data;
using Invert.Json;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
namespace MatchThree {
    public class BallShoot_BackgroundViewBase : uFrame.MVVM.ViewBase {
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Collections.Generic.List<UnityEngine.Sprite> _Sprites;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Active;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Display;
        
        [SerializeField]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public  System.Boolean _Busy;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(BallShoot_BackgroundViewModel);
            }
        }
        public BallShoot_BackgroundViewModel BallShoot_Background {
            get {
                return ((BallShoot_BackgroundViewModel)(this.ViewModelObject));
            }
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            // A direct cast, so initializing this view with any other view-model type throws.
            var viewModel = ((BallShoot_BackgroundViewModel)(model));
            viewModel.Sprites = _Sprites;
            viewModel.Active = _Active;
            viewModel.Display = _Display;
            viewModel.Busy = _Busy;
        }
        public override void Bind() {
            base.Bind();
        }
        /// <summary>
        /// A new command is built on each call and carries only Sender.
        /// </summary>
        public virtual void ExecuteBS_BgMoveOut() {
            this.BallShoot_Background.BS_BgMoveOut.OnNext(new BS_BgMoveOutCommand() {
                        Sender = this.BallShoot_Background
                    });
        }
        /// <summary>
        /// This overload overwrites any Sender already set on the command passed in.
        /// </summary>
        public virtual void ExecuteBS_BgMoveOut(BS_BgMoveOutCommand command) {
            command.Sender = this.BallShoot_Background;
            this.BallShoot_Background.BS_BgMoveOut.OnNext(command);
        }
        public virtual void ExecuteBS_BgMoveIn(BS_BgMoveInCommand command) {
            command.Sender = this.BallShoot_Background;
            this.BallShoot_Background.BS_BgMoveIn.OnNext(command);
        }
        /// <summary>
        /// Argument true makes the view refit the layers in place; false plays the one-second
        /// slide-in.
        /// </summary>
        public virtual void ExecuteBS_BgMoveIn(System.Boolean arg) {
            this.BallShoot_Background.BS_BgMoveIn.OnNext(new BS_BgMoveInCommand() {
                        Sender = this.BallShoot_Background,
Argument = arg 
                    });
        }
    }
}
