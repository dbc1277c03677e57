/*
 * Drives a test scene whose container children are sub-screens shown one at a time. A label shows
 * the name of the visible child, and an on-screen log is fed by ScreenDebugLog events. Start
 * gathers the children, wires the log and the button, and picks the starting screen. NextSubScreen
 * cycles through the screens, and Escape toggles the log panel.
 */
using uFrame.Kernel;
using MatchThree;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

namespace MatchThree
{
    public class ServiceTestScene : ServiceTestSceneBase
    {
        public Transform SubScreensContainer;

        private List<GameObject> SubScreens;
        public Text SystemName;
        private int _currentSubscreen;

        public Text ScreenDebugLog;
        public GameObject Log;
        public Button GoToMainScene;

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Log.SetActive(!Log.activeSelf);
            }
        }

        protected override IEnumerator Start()
        {
            GoToMainScene.onClick.AddListener(() => {
                Publish(new LoadSceneCommand() { SceneName = "IntroScene" });
                Publish(new UnloadSceneCommand() { SceneName = "ServiceTestScene" });
            });
            ScreenDebugLog.text = string.Empty;
            SubScreens = new List<GameObject>();
            for (int i = 0; i < SubScreensContainer.childCount; i++)
            {
                SubScreens.Add(SubScreensContainer.GetChild(i).gameObject);
            }
            // New messages go on top, so the log reads newest first; the subscription ends with
            // this component.
            this.OnEvent<ScreenDebugLog>().Subscribe(data =>
            {
                ScreenDebugLog.text = data.Message + " \n" + ScreenDebugLog.text;

                if (OnScreenDebugLog.Instance != null)
                {
                    OnScreenDebugLog.AddLog(data.Message);
                }
            }).DisposeWith(this);
            var any = false;
            // Each active child calls ActiveScreen, which hides the rest, so the last active child
            // wins: with children 1 and 3 active, only 3 stays shown and becomes current.
            for (int i = 0; i < SubScreens.Count; i++)
            {
                if (SubScreens[i].activeSelf)
                {
                    any = true;
                    ActiveScreen(i);
                    _currentSubscreen = i;
                }
            }

            // With no child active, child 0 is shown and the current index keeps its default of 0.
            if (!any)
            {
                ActiveScreen(0);
            }
            return base.Start();
        }

        private void ActiveScreen(int index)
        {
            for (int i = 0; i < SubScreens.Count; i++)
            {
                SubScreens[i].SetActive(i == index);
                if (i == index)
                {
                    SystemName.text = SubScreens[i].name;
                }
            }
        }

        public void NextSubScreen()
        {
            _currentSubscreen++;
            // Wraps around: with three screens, index 2 advances to 3, which resets to 0.
            if (_currentSubscreen >= SubScreens.Count)
            {
                _currentSubscreen = 0;
            }
            ActiveScreen(_currentSubscreen);
        }
    }
}
