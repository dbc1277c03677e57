namespace MatchThree
{
    using uFrame.Kernel;
    using uFrame.MVVM;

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

    public partial class MyServiceRootViewModel : MyServiceRootViewModelBase
    {
        public MyServiceRootViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }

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

    public partial class MyGoogleMobileAdsTestViewModel : MyGoogleMobileAdsTestViewModelBase
    {
        public MyGoogleMobileAdsTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }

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

    public partial class MySocialTestViewModel : MySocialTestViewModelBase
    {
        public MySocialTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }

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

    public partial class MyGameServiceTestViewModel : MyGameServiceTestViewModelBase
    {
        public MyGameServiceTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }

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

    public partial class MyAudioServiceTestViewModel : MyAudioServiceTestViewModelBase
    {
        public MyAudioServiceTestViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
