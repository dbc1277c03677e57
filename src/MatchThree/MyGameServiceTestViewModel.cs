/*
 * Extends the generated game service test base, passing the event aggregator up unchanged.
 */
namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MyGameServiceTestViewModel : MyGameServiceTestViewModelBase
    {

        public MyGameServiceTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
