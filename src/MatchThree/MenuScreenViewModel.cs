/*
 * Partial menu-screen view model; its sound and music switches come from MenuScreenViewModelBase.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MenuScreenViewModel : MenuScreenViewModelBase
    {

        public MenuScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
