/*
 * Clicks the Button on this object in code each time the named event arrives. It reuses the base
 * class subscription and caches the Button in Active.
 */
namespace MatchThree
{
    using System;
    using Invert.Core;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using Zenject;
    using uFrame.Kernel;
    using ServiceProvider = uFrame.Kernel.ServiceProvider;

    [RequireComponent(typeof(Button))]
    public class ButtonTriggerOnEventComponent : OnEventComponentBase
    {
        public string PropertyName;

        private Button _button;

        public override void Active ()
        {
            base.Active ();
            _button = GetComponent<Button>();
        }
        
        public override void Handler<T>(T data)
        {     
            base.Handler(data);
            // Calls the onClick listeners directly, so it does not go through the button's
            // interactable state.
            _button.onClick.Invoke ();
        }

        public override bool Check ()
        {   
            var eventClass = Type.GetType(GetType().Namespace + "." + EventName);
            
            return true;
        }

    }
}
