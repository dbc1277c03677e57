/*
 * Keeps a UI Toggle on this GameObject in step with the audio service's sound-enabled flag once
 * the component is bound to a MyServiceRootView. Bind copies the flag into the toggle, pushes it
 * to any uFrameToggle or uToggle helper, and binds the toggle to the property. Unlike the music
 * toggle, it adds no extra listener. If the view or the Toggle is missing, it logs a message and
 * stops.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.IOC;
// Technologies namespaces
using uFrame.MVVM.Bindings;
using uFrame.MVVM;
using uFrame.Serialization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using uFrame.UnityGUIExtensions;
using UniRx;
using UniRx.Triggers;
using uFrame.Threading;
using Debug = UnityEngine.Debug;

namespace MatchThree
{
    /// <summary>
    /// Sound toggle, sample usage
    /// </summary>
    public class SoundToggleComponent : SoundToggleComponentBase
    {
        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            // Any view other than the root view gives null here, and Bind returns before it binds
            // anything.
            var root = view as MyServiceRootView;
            if (root == null)
            {
                Debug.Log("Please set root view");
                return;
            }
            var toggle = GetComponent<Toggle>();

            if (toggle != null)
            {
                // Sets the stored value before binding, so the toggle opens showing the saved
                // sound setting.
                toggle.isOn = root.MyAudioControllerService.SoundEnableProperty.Value;
                if (toggle.GetComponent<uFrameToggle>() != null)
                {
                    // Lets the helper component show the initial state, since setting isOn alone
                    // does not reach it.
                    toggle.GetComponent<uFrameToggle>().valueChanged(toggle.isOn);
                }
                if (toggle.GetComponent<uToggle>() != null)
                {
                    toggle.GetComponent<uToggle>().ValueChanged(toggle.isOn);
                }
                // From this point, toggle changes go through the property binding only, with no
                // other callback attached.
                view.BindToggleToProperty(toggle, root.MyAudioControllerService.SoundEnableProperty);
            }
            else
            {
                Debug.Log("Toggle not found");
            }
        }
    }
}
