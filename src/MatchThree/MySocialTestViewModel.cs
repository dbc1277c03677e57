/*
 * Extends the generated social test base, only forwarding the event aggregator in its constructor.
 */
namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MySocialTestViewModel : MySocialTestViewModelBase
    {

        public MySocialTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
