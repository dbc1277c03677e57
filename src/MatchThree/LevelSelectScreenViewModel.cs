/*
 * Editable partial class of the LevelSelect view model; its constructor only forwards the
 * aggregator.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class LevelSelectScreenViewModel : LevelSelectScreenViewModelBase
    {

        public LevelSelectScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
