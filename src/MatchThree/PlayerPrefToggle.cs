/*
 * Binds a UI Toggle on the same GameObject to a stored boolean setting once the uFrame kernel has
 * loaded. Start launches Bind as an observable whose subscription is disposed with this component.
 * Bind polls every frame until the kernel is ready. It then fetches the property by Key from
 * PlayerPrefPropertiesManager and passes Reverse on to the binding.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

using uFrame.IOC;
using UniRx;
using UnityEngine.UI;

namespace MatchThree
{
    public class PlayerPrefToggle : uFrameComponent 
    {
        public string Key;

        public bool Reverse;

        IEnumerator Bind()
        {
            while(!uFrameKernel.IsKernelLoaded)
            {
                yield return null;
            }

            Toggle t = GetComponent<Toggle>();
            if(t == null)
            {
                Debug.LogError("Toggle not found"); 
                // Debug.Break pauses the editor so a missing Toggle is noticed at once.
                Debug.Break();
            }
            else
            if(PlayerPrefPropertiesManager.Instance == null)
            {
                Debug.LogError("PlayerPrefPropertiesManager not found, make sure it is set in Kernel");
            }
            else
            {
                P<bool> prop = PlayerPrefPropertiesManager.Instance.GetBooleanProperty(Key);
                this.uBindToggleToProperty(t, prop, Reverse);
            }
        }

        protected override IEnumerator Start()
        {
            Observable.FromCoroutine(Bind).Subscribe().DisposeWith(this);

            return base.Start();
        }
    }
}
