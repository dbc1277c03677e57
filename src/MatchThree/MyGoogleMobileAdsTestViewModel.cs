/*
 * Extends the generated ads test base; its constructor forwards the event aggregator unchanged.
 */
namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MyGoogleMobileAdsTestViewModel : MyGoogleMobileAdsTestViewModelBase
    {

        public MyGoogleMobileAdsTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
