/*
 * Editable partial class of the leaderboard root view model; its constructor only forwards the
 * aggregator.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class LeaderBoardRootViewModel : LeaderBoardRootViewModelBase
    {

        public LeaderBoardRootViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
