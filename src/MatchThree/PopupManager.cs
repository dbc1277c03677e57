/*
 * Sequences popup transitions as UniRx observables built from coroutines, over the PopupItem
 * children collected in Start. Once subscribed, each ShowPopup overload waits until no item is
 * Busy and then waits delay seconds under an invisible overlay that blocks input. It then animates
 * out the current popup if there is one, waits for idle again, runs any before-coroutines and
 * finally animates in the requested popup. SelectMany starts each step only after the previous one
 * completes. CurrentPopup is shared with PopupItem: DoAnimIn sets it and ClosePopup clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using RSG;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;


namespace MatchThree
{
    public class PopupManager : uFrameComponent
    {
        /// <summary>
        /// Read by PopupItem and ShowPopupButton to reach the manager, so it has to be set before
        /// any popup is shown or closed.
        /// </summary>
        public static PopupManager Instance;    
        public PopupEnum CurrentPopup;
		public GameObject PopupUI;
		public CanvasGroup Intersitial;
		public Transform PopupContainer;


		public List<PopupItem> Popups;
        public Image BlockUnderUI;
        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// True while any item is inside DoAnimIn or DoAnimOut.
        /// </summary>
        public bool Busy
        {
            get
            {
                return Popups.Any(x=>x.Busy);
            }
        }
        public static CompositeDisposable Disposables = new CompositeDisposable ();

        public IObservable<Unit> ShowPopup (PopupEnum popupEnum, float delay = 0f)
        {
            Disposables.Clear ();
            // PopupEnum.None requests a close: the current popup starts animating out at once, not
            // on subscription, and the returned observable just completes after a frame.
            if (popupEnum != PopupEnum.None) {  
                if (CurrentPopup != PopupEnum.None) {       
                    var CurrentPopupItem = Popups.Find (x => x.Popup == CurrentPopup);

                    var popupItem = Popups.Find(x => x.Popup == popupEnum);
                    if (popupItem != null) {
                        // With a popup A open and B requested, the chain runs: idle, delay, A out,
                        // idle, B in, so the old popup is fully gone before the new one starts.
                        return Observable.FromCoroutine (WaitForIdle)
                                         .SelectMany (() => IEWait(delay))
                                         .SelectMany(CurrentPopupItem.DoAnimOut)
                                         .SelectMany(WaitForIdle)
                                         .SelectMany(popupItem.DoAnimIn);
                    } else {
                        // An unknown popup is only logged; execution falls through to the
                        // one-frame observable at the end, and the current popup stays open.
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                } else {        
                    var popupItem = Popups.Find(x => x.Popup == popupEnum);
                    
                    if (popupItem != null) {
                        return Observable.FromCoroutine (WaitForIdle)
                                         .SelectMany (() => IEWait(delay))
                                         .SelectMany(popupItem.DoAnimIn);                        
                    } else {                        
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                }
            } else {
                ClosePopup ();
            }
            
            // Each path that builds no chain returns this, so callers can still subscribe and get
            // a completion.
            return Observable.FromCoroutine (DoNothing);
        }
        
        /// <summary>
        /// Same sequence as the overload above, with beforeEvent run after the outgoing popup is
        /// gone and before the new one animates in.
        /// </summary>
        public IObservable<Unit> ShowPopup (PopupEnum popupEnum, IEnumerator beforeEvent, float delay = 0f)
        {     
            Disposables.Clear ();
            if (popupEnum != PopupEnum.None) {  
                if (CurrentPopup != PopupEnum.None) {       
                    var CurrentPopupItem = Popups.Find (x => x.Popup == CurrentPopup);

                    var popupItem = Popups.Find (x => x.Popup == popupEnum);
                    if (popupItem != null) {                                        
                        return Observable.FromCoroutine (WaitForIdle)
                                         .SelectMany (() => IEWait(delay))
                                         .SelectMany(CurrentPopupItem.DoAnimOut)
                                         .SelectMany(WaitForIdle)
                                         .SelectMany(beforeEvent)
                                         .SelectMany(popupItem.DoAnimIn);
                    } else {
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                } else {        
                    var popupItem = Popups.Find(x => x.Popup == popupEnum);
                    
                    if (popupItem != null) {
                        return Observable.FromCoroutine (WaitForIdle)
                                         .SelectMany (() => IEWait(delay))
                                         .SelectMany(beforeEvent)
                                         .SelectMany(popupItem.DoAnimIn);                        
                    } else {                        
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                }
            } else {
                ClosePopup ();
            }
            
            return Observable.FromCoroutine (DoNothing);
        }

        public IObservable<Unit> ShowPopup (PopupEnum popupEnum, List<IEnumerator> beforeEvents, float delay = 0f)
        {
            Disposables.Clear ();
            if (popupEnum != PopupEnum.None) {  
                if (CurrentPopup != PopupEnum.None) {       
                    var CurrentPopupItem = Popups.Find (x => x.Popup == CurrentPopup);

                    var popupItem = Popups.Find (x => x.Popup == popupEnum);
                    if (popupItem != null) {
                        var q = Observable.FromCoroutine (WaitForIdle)
                                         .SelectMany (() => IEWait (delay))
                                         .SelectMany (CurrentPopupItem.DoAnimOut)                                         
                                         .SelectMany (WaitForIdle);

                        // q is reassigned inside the lambda, so the chain grows in list order: [A,
                        // B] gives idle, delay, out, idle, A, B, in.
                        beforeEvents.ForEach (x => q = q.SelectMany (x));

                        q = q.SelectMany (popupItem.DoAnimIn);

                        return q;
                    } else {
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                } else {        
                    var popupItem = Popups.Find(x => x.Popup == popupEnum);
                    
                    if (popupItem != null) {
                        var q = Observable.FromCoroutine (WaitForIdle)
                                          .SelectMany (() => IEWait (delay));

                        // With nothing open, the before-events follow the delay directly; an empty
                        // list leaves just idle, delay and in.
                        beforeEvents.ForEach (x => q = q.SelectMany (x));

                        q = q.SelectMany(popupItem.DoAnimIn);     

                        return q;
                    } else {                        
                        Debug.LogError ("Popup " + popupEnum + " not found");
                    }
                }
            } else {
                ClosePopup ();
            }
            
            return Observable.FromCoroutine (DoNothing);
        }
 
        /// <summary>
        /// Closes the current popup, waits until idle, shows popupEnums1, holds it popup1WaitIn
        /// seconds, hides it, waits popup1WaitOut seconds and then shows popupEnums2; the items are
        /// looked up when the chain is built, not when it runs.
        /// </summary>
        public IObservable<Unit> ShowPopups(PopupEnum popupEnums1, PopupEnum popupEnums2, float popup1WaitIn=0f, float popup1WaitOut=0f)
        {
            Disposables.Clear ();
            return
                        Observable.FromCoroutine (IEClosePopup)
                                                    .SelectMany (Popups.Find (x => x.Popup == popupEnums1).DoAnimIn)
                                                    .SelectMany (()=> IEWait(popup1WaitIn))
                                                    .SelectMany (Popups.Find (x => x.Popup == popupEnums1).DoAnimOut)
                                                    .SelectMany (()=> IEWait(popup1WaitOut))
                                                    .SelectMany (Popups.Find (x => x.Popup == popupEnums2).DoAnimIn);
        }

        /// <summary>
        /// Closing begins at the call itself; the returned observable only reports when no item is
        /// Busy any more.
        /// </summary>
        public IObservable<Unit> DoClosePopup()
        {
            ClosePopup ();
            return Observable.FromCoroutine (WaitForIdle);
        }

        IEnumerator IEClosePopup()
        {
            ClosePopup ();
            while (Popups.Count (x => x.Busy) > 0) {
                yield return null;
            }
        }



        /// <summary>
        /// Zero alpha with raycasts blocked stops input without showing anything; the overlay is
        /// switched off after the wait and one more frame passes. DoAnimIn turns the overlay back
        /// on for its own fade.
        /// </summary>
        IEnumerator IEWait(float second)
        {
            Intersitial.gameObject.SetActive (true);
            Intersitial.alpha = 0f;
            Intersitial.blocksRaycasts = true;
            yield return new WaitForSeconds (second);
            Intersitial.gameObject.SetActive (false);
            yield return null;
        }

        /// <summary>
        /// Checked once per frame; completes at once when nothing is animating.
        /// </summary>
        IEnumerator WaitForIdle()
        {
            while (Popups.Count (x => x.Busy) > 0) {
                yield return null;
            }
        }

        IEnumerator DoNothing()
        {
            yield return null;
        }

      
        /// <summary>
        /// The outgoing animation is started and left to run, while CurrentPopup is cleared at
        /// once, before that animation finishes. The None check in the predicate keeps a None
        /// CurrentPopup from matching any item.
        /// </summary>
        public void ClosePopup ()
        {
            var CurrentPopupItem = Popups.Find (x => x.Popup == CurrentPopup && CurrentPopup != PopupEnum.None);
            if (CurrentPopupItem != null) {
               
                Observable.FromCoroutine (CurrentPopupItem.DoAnimOut).Subscribe ();
              
               
            }

            CurrentPopup = PopupEnum.None;
        }

     
        /// <summary>
        /// Collects each PopupItem under PopupContainer, inactive ones included, and activates each
        /// so its Awake runs and wires its Close button; items with PopupEnum.None are reported
        /// because ShowPopup treats None as a close request.
        /// </summary>
        protected override IEnumerator Start()
        {
            Instance = this;
            
            Intersitial.gameObject.SetActive (false);
            PopupUI.gameObject.SetActive (true);
            
            // Rebuilt from the container, replacing any list set in the Inspector.
            Popups = new List<PopupItem>();
            
            var items = PopupContainer.GetComponentsInChildren<PopupItem> (true);
            
            foreach (PopupItem item in items) {            
                Popups.Add (item);
                item.gameObject.SetActive (true);


                if (item.Popup == PopupEnum.None) {
                    Debug.LogError (item + "  mustn't be PopupItem.None");
                }

            }


            // Deactivates every item 500 ms later, except one shown or animating within that
            // window.
            Observable.Timer (TimeSpan.FromMilliseconds(500))
                       .Subscribe (_ => {
                foreach (PopupItem item in Popups) {            

                    if (item.Popup != CurrentPopup && !item.Busy) {
                        item.gameObject.SetActive (false);
                    }
                }
            });

            // Returns the base class's startup coroutine as this one.
            return base.Start();
        }
    }
}
