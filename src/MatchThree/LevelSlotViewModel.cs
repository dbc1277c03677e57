/*
 * Concrete level-slot view model that only passes the event aggregator to its base.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;

    public class LevelSlotViewModel : LevelSlotViewModelBase
    {

        public LevelSlotViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
