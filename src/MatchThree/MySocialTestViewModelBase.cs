namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base of the social service test panel; it has no properties or commands.
    /// </summary>
    public class MySocialTestViewModelBase : ViewModel
    {

        public MySocialTestViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
