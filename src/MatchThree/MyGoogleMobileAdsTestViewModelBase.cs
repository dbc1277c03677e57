namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base of the ads test panel; it has no properties or commands.
    /// </summary>
    public class MyGoogleMobileAdsTestViewModelBase : ViewModel
    {

        public MyGoogleMobileAdsTestViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
