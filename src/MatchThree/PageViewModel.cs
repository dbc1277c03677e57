/*
 * Concrete page view model that only passes the event aggregator to its base.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;

    public class PageViewModel : PageViewModelBase
    {

        public PageViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
