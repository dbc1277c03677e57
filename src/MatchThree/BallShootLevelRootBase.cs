/*
 * Ties the level root view to BallShootLevelRootViewModel: ViewModelType names that type, and
 * BallShootLevelRoot casts the bound ViewModelObject to it. The identifier, initialization and
 * binding pass straight through to LevelSelectRootView.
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
    public class BallShootLevelRootBase : LevelSelectRootView {
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(BallShootLevelRootViewModel);
            }
        }
        public BallShootLevelRootViewModel BallShootLevelRoot {
            get {
                // A direct cast, so it throws InvalidCastException if a view model of any other
                // type is bound.
                return ((BallShootLevelRootViewModel)(this.ViewModelObject));
            }
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }
        public override void Bind() {
            base.Bind();
        }
    }
}
