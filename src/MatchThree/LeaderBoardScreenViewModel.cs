/*
 * Editable partial class of the LeaderBoard screen view model; its constructor only forwards the
 * aggregator.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class LeaderBoardScreenViewModel : LeaderBoardScreenViewModelBase
    {

        public LeaderBoardScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
