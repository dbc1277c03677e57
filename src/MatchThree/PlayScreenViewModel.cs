/*
 * Extends the generated Play screen base; the constructor only forwards the event aggregator to
 * it.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class PlayScreenViewModel : PlayScreenViewModelBase
    {

        public PlayScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
