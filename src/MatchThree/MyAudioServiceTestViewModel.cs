/*
 * Extends the generated audio test base; its constructor only passes the event aggregator up.
 */
namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MyAudioServiceTestViewModel : MyAudioServiceTestViewModelBase
    {

        public MyAudioServiceTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
