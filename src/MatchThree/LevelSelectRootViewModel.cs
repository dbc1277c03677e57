/*
 * Extends the generated level-select view model with two controllers supplied by dependency
 * injection.
 */
namespace MatchThree

{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using Invert.StateMachine;
    using UnityEngine.UI;
    using Invert.Json;
    using DG.Tweening;
    using Invert.Data;
    using uFrame.IOC;
    
    
    public partial class LevelSelectRootViewModel : LevelSelectRootViewModelBase
    {
        
        /// <summary>
        /// Used by GetLevelSlot to create a new page when the requested slot is exactly one past
        /// the last.
        /// </summary>
        [Inject]
        public PageController PageController;

        [Inject]
        public LevelSlotController LevelSlotController;

        public LevelSelectRootViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }


    }
}
