/*
 * Holds two service classes for the MatchThree game. MyGameService stands for connecting and the
 * leaderboard: Connect, Disconnect, ShowLeaderBoard, SubmitScore and OnPlayerConnected each
 * publish a ScreenDebugLog message naming the action. MySocialService starts the Facebook SDK in
 * Awake, reports share requests as debug messages, and offers a screenshot observable. Each class
 * stores itself in a static Instance in Awake, so other code can reach it only after Awake has
 * run.
 */
namespace MatchThree
{
    using System;
    using System.Collections;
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
    using System.Threading;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM;
    using uFrame.Serialization;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using UniRx;
    using uFrame.UnityGUIExtensions;
    using System.Collections.Generic;
    using UniRx;
    using UniRx.Triggers;
    using uFrame.Threading;
    using Debug = UnityEngine.Debug;

    public class MyGameService : MyGameServiceBase
    {
        /// <summary>
        /// Set in Awake; if several instances exist, the last one to wake replaces the others.
        /// </summary>
        public static MyGameService Instance;
        private const string LeaderboardName = "leaderboard_best_scores";
        private bool _showLeaderBoardOnConnected;

        // Use this for initialization
        void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
        }

        public void Connect()
        {
            Publish(new ScreenDebugLog()
            {
                Message = "Connect"
            });
        }

        public void Disconnect()
        {
            Publish(new ScreenDebugLog()
            {
                Message = "Disconnect"
            });
        }

        public void ShowLeaderBoard()
        {
            Publish(new ScreenDebugLog()
            {
                Message = "ShowLeaderBoard"
            });

        }

        public void SubmitScore(int score)
        {
            // The score is appended to the message in decimal, for example "Submit score 1200".
            Publish(new ScreenDebugLog()
            {
                Message = "Submit score " + score
            });
        }

        void OnPlayerConnected()
        {
            Publish(new ScreenDebugLog()
            {
                Message = "OnPlayerConnected"
            });
        }

    }
    /// <summary>
    /// Social service (wrapper for Facebook)
    /// </summary>
    public class MySocialService : MySocialServiceBase
    {
        public static MySocialService Instance;
        public MySocialService()
        {
        }
        void Awake()
        {
            Instance = this;
            // When the SDK is already initialized the app is activated at once; otherwise
            // ActivateApp is passed to Init as a callback so that it runs only after
            // initialization completes.
            if (Facebook.Unity.FB.IsInitialized)
            {
                Facebook.Unity.FB.ActivateApp();
            }
            else
            {
                Facebook.Unity.FB.Init(Facebook.Unity.FB.ActivateApp);
            }
        }

        public override void UltilitiesShareRequestHandler(UltilitiesShareRequest data)
        {
            Publish(new ScreenDebugLog()
            {
                Message = "Share " + data.Caption + ": " + data.Message + " (" + data.Texture.width + "x" + data.Texture.height + ")"
            });
        }

        static IEnumerator DoCapture(IObserver<Texture2D> observer, CancellationToken cancellationToken)
        {
            // ReadPixels reads the current render target, so the capture waits until the frame has
            // finished rendering and the image is complete.
            yield return new WaitForEndOfFrame();

            // A new screen-sized RGB24 texture with mipmaps is allocated for every capture.
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            // Apply uploads the pixels that were read and rebuilds the mipmaps; without it, the
            // texture would not hold the captured image when used for drawing.
            texture.Apply();
            // Emits exactly one texture and then completes the sequence.
            observer.OnNext(texture);
            observer.OnCompleted();
        }

        /// <summary>
        /// FromCoroutine runs DoCapture once for each subscription, so every subscriber triggers a
        /// separate capture and receives its own texture.
        /// </summary>
        public static IObservable<Texture2D> TakeScreenShot()
        {
            return Observable.FromCoroutine<Texture2D>(DoCapture);
        }
    }
}
