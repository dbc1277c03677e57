namespace MatchThree
{
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base of the game service test panel; it has no properties or commands.
    /// </summary>
    public class MyGameServiceTestViewModelBase : ViewModel
    {

        public MyGameServiceTestViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
