/*
 * During Setup, subscribes to IntroFinishedEvent and routes each one to an overridable handler
 * that does nothing here.
 */
using System;
using uFrame.Kernel;
using UniRx;

namespace MatchThree
{
    public class SceneFlowServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<IntroFinishedEvent>().Subscribe(IntroFinishedEventHandler);
        }

        public virtual void IntroFinishedEventHandler(IntroFinishedEvent data)
        {
        }
    }
}
