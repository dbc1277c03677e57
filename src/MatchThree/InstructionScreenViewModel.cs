/*
 * Editable partial class of the Instruction view model; its constructor only forwards the
 * aggregator.
 */
namespace MatchThree
{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    public partial class InstructionScreenViewModel : InstructionScreenViewModelBase
    {

        public InstructionScreenViewModel(IEventAggregator aggregator) :
                base(aggregator)
        {
        }
    }
}
