namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base of the shared root of the service test scene and of the sound and music
    /// toggles; it has no properties or commands.
    /// </summary>
    public class MyServiceRootViewModelBase : ViewModel
    {

        public MyServiceRootViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
