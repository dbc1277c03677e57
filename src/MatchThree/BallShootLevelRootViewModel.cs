using System.Collections.Generic;
using MatchThree;
using UniRx;
using UniRx.Operators;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.Serialization;
using uFrame.MVVM;
using Invert.Core.GraphicDesigner;


namespace MatchThree {
    /// <summary>
    /// This base adds nothing of its own. Every override only defers to LevelSelectRootViewModel.
    /// </summary>
    public class BallShootLevelRootViewModelBase : LevelSelectRootViewModel {
        
        public BallShootLevelRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }
        
        /// <summary>
        /// Fill the commands collection of the view model.
        /// </summary>
        /// <param name="list">
        ///  The current commands collection.
        /// </param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Fill the properties collection of the view model.
        /// </summary>
        /// <param name="list">
        ///  The current properties collection.
        /// </param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
    
    /// <summary>
    /// This is an empty subclass of the base. Members added here stay apart from
    /// BallShootLevelRootViewModelBase.
    /// </summary>
    public class BallShootLevelRootViewModel : BallShootLevelRootViewModelBase {
        
        public BallShootLevelRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
