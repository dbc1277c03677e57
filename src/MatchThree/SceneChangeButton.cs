/*
 * Turns a UI button click into a published screen-change command. When the component starts, it
 * hooks the click event of the Button on its GameObject. Each click maps the inspector-set
 * ToScreen value either to a back command or to a command that names the view-model type of the
 * screen to show. For the level screen, the choice also depends on which level system the level
 * manager currently has active.
 */
using System.Collections;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.Serialization.Surrogates;


namespace MatchThree
{
    public class SceneChangeButton : uFrameComponent {
        /// <summary>
        /// This is read when the button is clicked, not when the listener is added, so changing it
        /// at runtime changes the target screen.
        /// </summary>
        public SubScreenState ToScreen;

        UnityEngine.UI.Button thisButton;

        protected override IEnumerator Start()
        {
            // Expects a Button on the same GameObject, and the click listener is attached to that
            // instance.
            thisButton = GetComponent<UnityEngine.UI.Button>();

            thisButton.onClick.AddListener(() =>
            {
                RequestScreen(ToScreen);

            });

            // Returns the base component's coroutine so its own start-up work still runs.
            return base.Start();
        }

        protected void  RequestScreen(SubScreenState state)
        {
            // Any state without a case here publishes nothing, so the click has no effect.
            switch (state)
            {
                case (SubScreenState.Back):
                    // Back is the only state that publishes a command without a screen type.
                    Publish(new BackScreenCommand());
            break;
                   case (SubScreenState.Home):
                     Publish(new RequestMainMenuScreenCommand
                     {
                         ScreenType = typeof (MenuScreenViewModel)
                     });
            break;
                   case (SubScreenState.Category):
                     Publish(new RequestMainMenuScreenCommand
                     {
                         ScreenType = typeof (CategorySelectScreenViewModel)
                     });
            break;
                   case (SubScreenState.Level):
                    // This is a reference comparison, and only the standard level system opens
                    // level select. Any other current system falls back to the main menu: for
                    // example, a Level button pressed while a non-standard system is active shows
                    // MenuScreenViewModel.
                    if (LevelManagerService.Instance.CurrentLevelSystem==LevelManagerService.Instance.StandardLevelSystem)
                    {
                        Publish(new RequestMainMenuScreenCommand
                        {
                            ScreenType = typeof(LevelSelectScreenViewModel)
                        });
                    }
                    else
                    {
                        Publish(new RequestMainMenuScreenCommand
                        {
                            ScreenType = typeof(MenuScreenViewModel)
                        });
                    }
               
            break;
           case (SubScreenState.Play):
            Publish(new RequestMainMenuScreenCommand
            {
                ScreenType = typeof (PlayScreenViewModel)
            });
            break;
         

            case (SubScreenState.Setting):
            Publish(new RequestMainMenuScreenCommand
            {
                ScreenType = typeof (SettingScreenViewModel)
            });
            break;

            case (SubScreenState.Instruction):
            Publish(new RequestMainMenuScreenCommand
            {
                ScreenType = typeof (InstructionScreenViewModel)
            });
            break;

            case (SubScreenState.LeaderBoard):
            Publish(new RequestMainMenuScreenCommand
            {
                ScreenType = typeof (LeaderBoardScreenViewModel)
            });
            break;

            }

        }

    }


}
