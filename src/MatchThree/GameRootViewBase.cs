/*
 * Extends the game root view with three behaviours: it restores and persists the hint count
 * through PlayerPrefs, calls a reset hook each time GameRoot_Start fires, and switches two groups
 * of scene objects on or off by play mode. Each skill view added to the Skills collection is also
 * bound to the view model's coin property.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;

namespace MatchThree
{
    public class GameRootViewBase : GameRootViewBaseBase
    {
        [Inject]
        public LevelManagerService LevelManagerService { get; set; }

        public List<GameObject> LevelMode;
        public List<GameObject> EndlessMode;

        /// <summary>
        /// Turns InjectView on when the object awakes; the LevelManagerService property depends on
        /// injection for its value.
        /// </summary>
        private void Awake()
        {
            this.InjectView = true;
        }

        /// <summary>
        /// base.InitializeViewModel copies the serialized _HintCount first, so the PlayerPrefs
        /// value read afterwards is the one that sticks.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            // The hint count comes from the PlayerPrefs key "nHints", or 5 when the key is
            // missing. Every later change is written back to the same key while this view lives.
            base.InitializeViewModel(model);
            (model as GameRootBaseViewModel).HintCount = PlayerPrefs.GetInt("nHints", 5);

            (model as GameRootBaseViewModel).HintCountProperty.Subscribe(nHints => {
                PlayerPrefs.SetInt("nHints", nHints);
            }).DisposeWith(this);
        }

        public override void Bind()
        {
            base.Bind();
            // Runs ResetOnGameStart for every command published on GameRoot_Start, whichever
            // Execute overload sent it.
            GameRootBase.GameRoot_Start.Subscribe(_ => {
                ResetOnGameStart();
            }).DisposeWith(this);

            // Null entries, including destroyed objects, are skipped; any mode other than Level or
            // Endless deactivates both lists.
            this.BindProperty(GameRootBase.PlayModeProperty, mode => {
                foreach (var obj in LevelMode)
                {
                    if (obj != null)
                        obj.SetActive(mode == GamePlayMode.Level);
                }
                foreach (var obj in EndlessMode)
                {
                    if (obj != null)
                        obj.SetActive(mode == GamePlayMode.Endless);
                }
            }, 
            true);
        }

        /// <summary>
        /// Empty hook for subclasses, run on each GameRoot_Start.
        /// </summary>
        public virtual void ResetOnGameStart() 
        {
        }

        public override uFrame.MVVM.ViewBase SkillsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        /// <summary>
        /// Requires each skill view to be a SkillBaseView: the as cast yields null for anything
        /// else, and BindToCoin is called on the result without a check.
        /// </summary>
        public override void SkillsAdded(uFrame.MVVM.ViewBase view)
        {
            var skillView = view as SkillBaseView;
            skillView.BindToCoin(GameRootBase.CoinProperty);
        }
    }
}
