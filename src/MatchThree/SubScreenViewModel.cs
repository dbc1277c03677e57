/*
 * Adds nothing to its base; it only passes the event aggregator to the base constructor.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class SubScreenViewModel : SubScreenViewModelBase
    {

        public SubScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
