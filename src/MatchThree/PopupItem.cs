/*
 * Animates one popup panel in and out as coroutines that PopupManager chains together. DoAnimIn
 * blocks clicks on the panel, shows the manager's BlockUnderUI, fades the shared Intersitial
 * overlay to 0.8 and records this popup as the manager's CurrentPopup. It then plays SoundIn,
 * starts its own GAui and each entry of Anims, and polls until all of them stop before making the
 * panel clickable again. DoAnimOut mirrors this, and it deactivates the panel and BlockUnderUI
 * only after its animations end. Busy stays true for the whole of either coroutine, and the
 * manager reads it to wait between steps.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RSG;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MatchThree
{
    public class PopupItem : MonoBehaviour
    {
        public PopupEnum Popup;
        public List<GAui> Anims = new List<GAui>();

        public Button Close;

        /// <summary>
        /// Cached in Awake and used without a null check by both animation coroutines, so the panel
        /// needs a GAui component.
        /// </summary>
        GAui _myGAui;
        public UnityEvent BeforeInEvents;
        public UnityEvent AfterInEvents;
        public UnityEvent BeforeOutEvents;

        public UnityEvent AfterOutEvents;

        public SoundEnum SoundIn = SoundEnum.PopupShow;
        public SoundEnum SoundOut = SoundEnum.PopupHide;

        CanvasGroup __canvasGroup;

        public bool Busy;

        /// <summary>
        /// Looked up on first use; when the panel has no CanvasGroup, Clickable does nothing.
        /// </summary>
        CanvasGroup _canvasGroup
        {
            get
            {
                if (__canvasGroup == null) {
                    __canvasGroup = GetComponent<CanvasGroup> ();
                }
                return __canvasGroup;
            }
        }

        void Awake()
        {
            _myGAui = this.GetComponent<GAui>();

            if (Close != null) {
                // Closes whichever popup the manager holds as current, which is this one once
                // DoAnimIn has run.
                Close.onClick.AddListener (() => {
					PopupManager.Instance.ClosePopup();
                });

            }
        }

        public void Reset ()
        {
        }

        public void Clickable (bool on)
        {
            if (_canvasGroup != null) {
                _canvasGroup.blocksRaycasts = on;
            }
        }

        public IEnumerator DoAnimIn ()
        {
            Clickable (false);

            Busy = true;

            PopupManager.Instance.BlockUnderUI.gameObject.SetActive (true);

            BeforeInEvents.Invoke ();

            PopupManager.Instance.Intersitial.gameObject.SetActive (true);

            // Killing the tween without completing it keeps an earlier DoAnimOut fade from running
            // its OnComplete and switching the overlay off again.
            PopupManager.Instance.Intersitial.DOKill ();

            PopupManager.Instance.Intersitial.alpha = 0f;
            PopupManager.Instance.Intersitial.blocksRaycasts = true;
            PopupManager.Instance.Intersitial.DOFade (0.8f, 1f);

            PopupManager.Instance.CurrentPopup = this.Popup;

            MyAudioControllerService.Instance.Play (this.SoundIn);

            Anims.Enable (true);

            gameObject.SetActive (true);

            this._myGAui.Reset ();
            this._myGAui.MoveIn ();

            Anims.Reset ();
            Anims.MoveIn ();

            var wait = new WaitForSeconds (0.05f);

            while (_myGAui.IsAnimating () || Anims.IsAnimating ()) {
                yield return wait;
            }

            Busy = false;
            Clickable (true);

            AfterInEvents.Invoke ();
        }

        public IEnumerator DoAnimOut ()
        {
            Clickable (false);

            Busy = true;

            BeforeOutEvents.Invoke ();

            PopupManager.Instance.Intersitial.DOKill ();

            PopupManager.Instance.Intersitial.blocksRaycasts = false;
            // The one-second fade runs on its own, so the coroutine can end and clear Busy before
            // the overlay is hidden.
            PopupManager.Instance.Intersitial.DOFade (0f, 1f).OnComplete (() => {
                PopupManager.Instance.Intersitial.gameObject.SetActive (false);
            });

            MyAudioControllerService.Instance.Play (this.SoundOut);

            this._myGAui.MoveOut ();

            Anims.MoveOut ();

            var wait = new WaitForSeconds (0.05f);

            while (_myGAui.IsAnimating () || Anims.IsAnimating ()) {
                yield return wait;
            }

            Busy = false;
            gameObject.SetActive (false);

            AfterOutEvents.Invoke ();

            PopupManager.Instance.BlockUnderUI.gameObject.SetActive (false);

        }
    }
}
