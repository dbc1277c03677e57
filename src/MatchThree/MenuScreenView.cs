using ModestTree;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using System.Collections.Generic;
using System.Collections;
using MatchThree;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Databinding;
using MatchThree;
using UniRx;
using UnityEngine.Serialization;


namespace MatchThree
{
    public class MenuScreenView : MenuScreenViewBase
    {
        public IEnumerator AppQuit() {

            yield return new WaitForEndOfFrame();
            print("Application Quit");
#if UNITY_ANDROID
            System.Diagnostics.Process.GetCurrentProcess().Kill();
#elif UNITY_IOS
            Debug.Log("Yet to be Implemented");
#else
            Application.Quit();
#endif
       }

        private void Awake()
        {

        }


        public override void Bind()
        {
            base.Bind();

        }
    }
}
