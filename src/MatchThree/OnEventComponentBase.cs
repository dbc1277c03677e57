/*
 * Base for components that react to an event type named by a string. Active resolves the type in
 * this namespace and obtains the stream from OnEvent for it by reflection. It then subscribes the
 * subclass's Handler<T> to that stream. Start calls Active when it hasn't run yet.
 */
namespace MatchThree
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using Invert.Core;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using Zenject;
    using uFrame.IOC;
    using uFrame.Kernel;

    public class OnEventComponentBase : uFrameComponent
    {
        public string EventName;

        protected Type TypeOfEvent;

        /// <summary>
        /// Set even when Check fails, so a misconfigured component is not retried and no second
        /// subscription is made.
        /// </summary>
        private bool _active;

        protected override IEnumerator Start ()
        {
            if (!_active) {
                Active ();
            }
            return base.Start ();
        }
        
        public virtual void Active()
        {            
            if (!_active) {
                if (Check ()) {
                    TypeOfEvent = Type.GetType (GetType ().Namespace + "." + EventName);

                    // The parameterless OnEvent is closed over the event type; its result is the
                    // stream passed to the subscribe call.
                    var onEvent = GetType ().GetMethod ("OnEvent", Type.EmptyTypes).MakeGenericMethod (TypeOfEvent).Invoke (this, null);

                    // Takes the ObservableExtensions method at index 1 of the reflection list and
                    // closes it over the event type. It is invoked below with the stream and an
                    // Action of that type.
                    var subscribeMethod = typeof(UniRx.ObservableExtensions).GetMethods () [1].MakeGenericMethod (TypeOfEvent);

                    var typeOfAction = typeof(Action<>).MakeGenericType (TypeOfEvent);

                    // GetType() finds the subclass override, so the delegate calls the derived
                    // Handler.
                    var genericHandleMethod = GetType ().GetMethod ("Handler").MakeGenericMethod (TypeOfEvent);

                    Delegate actionOfEvent = Delegate.CreateDelegate (typeOfAction, this, genericHandleMethod);

                    subscribeMethod.Invoke (null, new object[]{ onEvent, actionOfEvent });
                }
                _active = true;
            }
        }
        
        public virtual void Handler<T>(T data)
        {            
        }

        /// <summary>
        /// Accepts any configuration; subclasses override it to validate names.
        /// </summary>
        public virtual bool Check()
        {
            var eventClass = Type.GetType(GetType().Namespace + "." + EventName);
            return true;
        }
    }
    
}
