/*
 * Main menu root view. Bind records an analytics event and subscribes to the subscreen unload
 * command, which closes the popup and hides UIBlock. It also subscribes to the unload-completed
 * event, which hides UIBlock, saves the current screen type and, when Interstitial is set,
 * switches the screen behind a fade. Escape key presses are turned into BackScreenCommand. Back
 * maps the current screen's view model type to the screen it should request next.
 */
using System;
using System.Linq;
using ModestTree;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using MatchThree;
using UnityEngine.UI;
using uFrame.MVVM.Databinding;
using uFrame.MVVM.Bindings;
using UniRx;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
namespace MatchThree
{
    public class MainMenuRootView : MainMenuRootViewBase
    {

        /// <summary>
        /// In the unload-completed handler, CurrentScreenType is assigned only when this is true,
        /// in the middle of the interstitial fade.
        /// </summary>
        public bool Interstitial = false; //edit here to make interstitial
        public CanvasGroup IntersitialScene;
        public CanvasGroup UIBlock;
        /// <summary>
        /// Requires UIBlock to be assigned. The two unload handlers in Bind hide it again.
        /// </summary>
        public void BlockUI()
        {
            UIBlock.gameObject.SetActive(true);
        }

        [Inject]
        public MainMenuService MainMenuService { get; set; }

        public override void Bind()
        {
            base.Bind();
            Analytics.CustomEvent("home_scene");
            this.OnEvent<UnloadSubscreenCommand>().Subscribe(_ =>
            {
                PopupManager.Instance.ClosePopup();

                if (Interstitial)
                {
                    
                }
                if (UIBlock != null)
                {
                    UIBlock.gameObject.SetActive(false);
                }
            }).DisposeWith(this);
            this.OnEvent<SubscreenUnloadCompletedEvent>().Subscribe(_ =>
            {
                if (UIBlock != null)
                {
                    UIBlock.gameObject.SetActive(false);
                }
                // Saved before CurrentScreenType changes, so Back from the settings screen can
                // return to the screen that opened it.
                MainMenuRoot.LastScreenType = MainMenuRoot.CurrentScreenType;
                if (Interstitial)
                {
                    IntersitialScene.alpha = 0f;
                    IntersitialScene.gameObject.SetActive(true);
                    // The fade to full opacity takes 0.3 s. The screen type switches while the
                    // overlay covers everything, then a second 0.3 s fade out runs and the overlay
                    // is deactivated, 0.6 s in all.
                    IntersitialScene.DOFade(1f,0.3f).OnComplete(() =>
                    {
                        MainMenuRoot.CurrentScreenType = MainMenuService.nextScreenType;
                        IntersitialScene.DOFade(0f, 0.3f).OnComplete(() =>
                        {
                            IntersitialScene.gameObject.SetActive(false);
                        });
                    });
                }
                
            }).DisposeWith(this);
            // Checked every frame while this view updates; each Escape press publishes one
            // BackScreenCommand.
            this.UpdateAsObservable()
                .Where(_ => Input.GetKeyDown(KeyCode.Escape))
                .Subscribe(_ =>
                {
                    this.Publish(new BackScreenCommand());
                    print("Escape");
                });
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Instruction, level select and play screens go back to the menu screen, and settings goes
        /// back to LastScreenType. Any other current type publishes nothing.
        /// </summary>
        public void Back()
        {
            System.Type s = MainMenuRoot.CurrentScreenType;
            if (s == typeof(InstructionScreenViewModel))
            {
                this.Publish(new RequestMainMenuScreenCommand
                {
                    ScreenType = (typeof(MenuScreenViewModel))
                });
            }
            else if (s == typeof(SettingScreenViewModel))
            {
                this.Publish(new RequestMainMenuScreenCommand
                {
                    ScreenType = MainMenuRoot.LastScreenType
                });
            }
            else if (s == typeof(LevelSelectRootViewModel))
            {
                this.Publish(new RequestMainMenuScreenCommand
               {
                   ScreenType = (typeof(MenuScreenViewModel))
               });
            }
            else if (s == typeof(PlayScreenViewModel))
            {
                this.Publish(new RequestMainMenuScreenCommand
                {
                    ScreenType = (typeof(MenuScreenViewModel))
                });
            }
        }

        public override ViewBase ScreensCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        /// <summary>
        /// Adding and removing screen views needs no extra handling here.
        /// </summary>
        public override void ScreensAdded(ViewBase view)
        {
            return;
        }

        public override void ScreensRemoved(ViewBase view)
        {
            return;
        }

        public void Test()
        {
            // Clears the disposables held by MainMenuService for the scene.
            MainMenuService.SceneDisposables.Clear();
        }
    }
}
