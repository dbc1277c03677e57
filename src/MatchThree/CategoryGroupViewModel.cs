/*
 * Concrete category group view model; it adds nothing and passes the event aggregator to its base.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;

    public class CategoryGroupViewModel : CategoryGroupViewModelBase
    {

        public CategoryGroupViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
