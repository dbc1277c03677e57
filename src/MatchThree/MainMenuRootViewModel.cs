/*
 * Partial view model for the main-menu root; all its state comes from MainMenuRootViewModelBase.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class MainMenuRootViewModel : MainMenuRootViewModelBase
    {

        public MainMenuRootViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
