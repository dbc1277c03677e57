namespace MatchThree
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base for the Instruction screen; it adds nothing to the sub-screen, and its type
    /// names the screen in RequestMainMenuScreenCommand.ScreenType.
    /// </summary>
    public class InstructionScreenViewModelBase : SubScreenViewModel
    {

        public InstructionScreenViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
