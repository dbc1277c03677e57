/*
 * Defines the TweenImageFillUpdate payload and the state of the fill component, which requires an
 * Image on the same object.
 */
using System;
using System.Xml.Serialization;
using DG;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using uFrame.MVVM;
using UniRx;
using Component = UnityEngine.Component;
namespace MatchThree
{
    public partial class TweenImageFillUpdate
    {
        public string Key;
        public TweenImageFillAction Action;
        public int Value;
        public int Target;
        public float DoTweenDuration;

        public TweenImageFillUpdate()
        {
        }
    }

    [RequireComponent(typeof(Image))]
    public partial class TweenImageFill : OnEventComponentBase
    {
        private Image _image;
        public string Key = "Progress";
        public int IntervalTime = 50;
        public float MaxTimeTween = 0.5f;
        private readonly P<int> _valueProperty = new P<int>();
        /// <summary>
        /// End value of the running action. Add compares it with the shown value to recover the
        /// remainder of a cancelled tween.
        /// </summary>
        private int _trueScore;
        private int _targetScore;
        private IDisposable _scoreTweenDisposable;
    }
}
