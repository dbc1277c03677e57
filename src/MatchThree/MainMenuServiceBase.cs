/*
 * During Setup, subscribes to main-menu screen requests, sub-screen unload completions and
 * back-screen commands, and routes each one to an empty virtual handler that subclasses override.
 */
using UniRx;
using uFrame.MVVM;
using System;
using uFrame.Kernel;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public class MainMenuServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RequestMainMenuScreenCommand>().Subscribe(RequestMainMenuScreenCommandHandler);
            this.OnEvent<SubscreenUnloadCompletedEvent>().Subscribe(SubscreenUnloadCompletedEventHandler);
            this.OnEvent<BackScreenCommand>().Subscribe(BackScreenCommandHandler);
        }

        /// <summary>
        /// Empty by default; an override runs for every published request, because Setup subscribes
        /// without any filter.
        /// </summary>
        public virtual void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
        }

        public virtual void SubscreenUnloadCompletedEventHandler(SubscreenUnloadCompletedEvent data)
        {
        }

        public virtual void BackScreenCommandHandler(BackScreenCommand data)
        {
        }
    }
}
