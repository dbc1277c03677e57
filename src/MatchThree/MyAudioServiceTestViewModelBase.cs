namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base of the audio service test panel; it has no properties or commands.
    /// </summary>
    public class MyAudioServiceTestViewModelBase : ViewModel
    {

        public MyAudioServiceTestViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
