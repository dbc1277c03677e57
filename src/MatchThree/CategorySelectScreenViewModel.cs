/*
 * Editable partial class of the CategorySelect view model; its constructor just passes the event
 * aggregator on.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class CategorySelectScreenViewModel : CategorySelectScreenViewModelBase
    {

        public CategorySelectScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
