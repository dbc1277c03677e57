/*
 * Keeps a UI Toggle on this GameObject in step with the audio service's music-enabled flag once
 * the component is bound to a MyServiceRootView. Bind copies the flag's current value into the
 * toggle and pushes it to any uFrameToggle or uToggle helper on the same object. It then binds the
 * toggle to that property and adds a listener that calls PlayMusic. If the view is not the root
 * view, or no Toggle is present, it logs a message and binds nothing.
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
    /// Music toggle, works with play music
    /// </summary>
    public class MusicToggleComponent : MusicToggleComponentBase
    {
        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            // The `as` cast yields null for any other view type, which ends Bind early and skips
            // every binding below.
            var root = view as MyServiceRootView;
            if (root == null)
            {
                Debug.Log("Please set root view");
                return;
            }
            var toggle = GetComponent<Toggle>();
            
            
            if (toggle != null)
            {
                // The toggle is set from the stored flag before binding, so it starts at the saved
                // value rather than the value set in the scene.
                toggle.isOn = root.MyAudioControllerService.MusicEnableProperty.Value;
                if (toggle.GetComponent<uFrameToggle>() != null)
                {
                    // Passes the initial state to the helper component, which setting isOn alone
                    // does not do.
                    toggle.GetComponent<uFrameToggle>().valueChanged(toggle.isOn);
                }
                if (toggle.GetComponent<uToggle>() != null)
                {
                    toggle.GetComponent<uToggle>().ValueChanged(toggle.isOn);
                }
                view.BindToggleToProperty(toggle, root.MyAudioControllerService.MusicEnableProperty);
                // The listener ignores the new value, so PlayMusic is called on both true and
                // false changes.
                toggle.onValueChanged.AddListener((value) => root.MyAudioControllerService.PlayMusic());
            }
            else
            {
                Debug.Log("Toggle not found");
            }
        }
    }
}
