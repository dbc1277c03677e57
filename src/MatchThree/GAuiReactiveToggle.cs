/*
 * Drives a GAui animation as the show and hide effect of a reactive toggle: turning on activates
 * the object and plays MoveIn, turning off plays MoveOut and then deactivates the object. Each
 * method re-reads the component itself, so none of them relies on Start having run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

using UniRx;
using UniRx.Triggers;

namespace MatchThree
{
    [RequireComponent(typeof(GAui))]
    public class GAuiReactiveToggle : ReactiveToggle
    {
        private GAui _Anim;

        protected override IEnumerator Start()
        {
            _Anim = GetComponent<GAui>();
            if(_Anim == null)
            {
                Debug.LogError("GAui not found");
            }
            return base.Start();
        }

        public override void ResetToggle()
        {
            _Anim = GetComponent<GAui>();
            _Anim.Reset();
        }

        /// <summary>
        /// A coroutine that ends only after the animation stops reporting IsAnimating, checking
        /// once at the end of each frame.
        /// </summary>
        public override IEnumerator IEValueChanged(bool value)
        {
            _Anim = GetComponent<GAui>();
            if (_Anim.enabled == false)
                _Anim.enabled = true;

            if (value)
            {
                _Anim.gameObject.SetActive(true);
                if (_Anim.gameObject.activeInHierarchy) 
                {
                    _Anim.MoveIn();
                }
                while(_Anim.IsAnimating())
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                // The object has to be active for MoveOut to play; it is switched off again only
                // after the wait below has finished.
                _Anim.gameObject.SetActive(true);
                if (_Anim.gameObject.activeInHierarchy) 
                {
                    _Anim.MoveOut();
                }
                while(_Anim.IsAnimating())
                {
                    yield return new WaitForEndOfFrame();
                }
                _Anim.gameObject.SetActive(false);
            }

            
        }
    }
}
