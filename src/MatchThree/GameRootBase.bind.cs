/*
 * Binds the game root view's UI to its view model when the view binds. Pause and resume buttons
 * set the game state, next buttons ask the level manager for the next level, and clear, hint and
 * replay buttons fire view model commands. Two property bindings keep the win screen buttons and
 * the hint controls in step with the next level and the hint count.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Serialization;
using uFrame.Conventions;



namespace MatchThree {
    public class GameRootBaseBindUIComponent : GameRootBaseBindUIComponentBase {
        public System.Collections.Generic.List<UnityEngine.UI.Button> PauseButtons;

        public System.Collections.Generic.List<UnityEngine.UI.Button> ResumeButtons;

        public System.Collections.Generic.List<UnityEngine.UI.Button> ClearButtons;

        public System.Collections.Generic.List<UnityEngine.UI.Button> HintButtons;

        public System.Collections.Generic.List<UnityEngine.UI.Button> ReplayButtons;

        public System.Collections.Generic.List<UnityEngine.UI.Button> NextButtons;

        public UnityEngine.UI.Text Play_TxtHint;

        public UnityEngine.GameObject Win_CategoryButton;

        public UnityEngine.GameObject Win_NextButton;

        /// <summary>
        /// Expects the view to be a GameRootViewBase, because root is used without a null check in
        /// the next-button handler and the next-level binding.
        /// </summary>
        public override void Bind(ViewBase view) {
            base.Bind(view);
            var root = view as GameRootViewBase;
            
            // The lambdas run on each click, so they read GameRootBase and root at click time, not
            // at bind time.
            BindButtonsToHandler(view, PauseButtons, ()=> GameRootBase.State = GameState.Pause);
            BindButtonsToHandler(view, ResumeButtons, ()=> GameRootBase.State = GameState.Play);
            BindButtonsToHandler(view, NextButtons, ()=> root.LevelManagerService.PlayLevel(LevelDirection.Next));
            BindButtonsToCommand<GameRoot_ClearCommand>(view, ClearButtons, GameRootBase.GameRoot_Clear);
            BindButtonsToCommand<GameRoot_HintCommand>(view, HintButtons, GameRootBase.GameRoot_Hint);
            BindButtonsToCommand<GameRoot_ReplayCommand>(view, ReplayButtons, GameRootBase.GameRoot_Replay);
            //Bind the Next uFrameLevel, Win_NextButton.active to Win_NextButton and Win_CategoryButton
            ViewBindings.BindProperty(view, root.LevelManagerService.StandardLevelSystem.NextLevelProperty,
                (next) =>
                {
                    // A null next level means none follows: Next hides and Category shows, so
                    // exactly one of the two is active.
                    if (Win_NextButton != null) Win_NextButton.gameObject.SetActive(next != null);
                    if (Win_CategoryButton != null) Win_CategoryButton.gameObject.SetActive(next == null);
                }, true);
            //Bind the HintCount int, Button.interactable to list of buttons and Play_TxtHint.text
            ViewBindings.BindProperty(view, GameRootBase.HintCountProperty,
                (hintCount) =>
                {
                    // A count of 0 disables every hint button; a count of 3 enables them and sets
                    // the text to "3".
                    foreach (var item in HintButtons) {
                        if (item != null) item.interactable = hintCount > 0;
                    }
                    if (Play_TxtHint != null) Play_TxtHint.text = string.Format("{0}", hintCount);
                  
                }, true);
        }
        /// <summary>
        /// The button list must not be null, since foreach over null throws.
        /// </summary>
        public static void BindButtonsToCommand<TSignalType>(ViewBase viewBase, System.Collections.Generic.List<UnityEngine.UI.Button> buttons, Signal<TSignalType> command) where TSignalType : ViewModelCommand, new() {
            foreach (var b in buttons)
                viewBase.BindButtonToCommand(b, command);
        }
        /// <summary>
        /// DisposeWith ties each click subscription to the view's lifetime.
        /// </summary>
        public void BindButtonsToHandler(ViewBase viewBase, List<Button> buttons, Action handler) {
            foreach (var b in buttons)
                b.AsClickObservable().Subscribe(_ => handler()).DisposeWith(viewBase);
        }    }
}
