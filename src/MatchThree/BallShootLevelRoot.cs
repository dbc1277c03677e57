/*
 * Both overrides only call their base implementations, so every behavior of this level root view
 * comes from BallShootLevelRootBase and LevelSelectRootView.
 */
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
    public class BallShootLevelRoot : BallShootLevelRootBase {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }
        public override void Bind() {
            base.Bind();
        }
    }
}
