/*
 * Extends the generated Setting screen base; the constructor does nothing but forward the event
 * aggregator to it.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class SettingScreenViewModel : SettingScreenViewModelBase
    {

        public SettingScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
