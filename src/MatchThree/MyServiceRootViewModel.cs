/*
 * Extends the generated service root base, only forwarding the event aggregator in its
 * constructor.
 */
namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MyServiceRootViewModel : MyServiceRootViewModelBase
    {

        public MyServiceRootViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
