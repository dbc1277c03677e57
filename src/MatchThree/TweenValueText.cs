/*
 * Defines the TweenValueTextUpdate payload and the state of the score text component.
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
    public partial class TweenValueTextUpdate
    {
        public string Key;
        public TextChangeAction Action;
        public int Value;
        public float Duration;

        public TweenValueTextUpdate()
        {
        }
    }

    public partial class TweenValueText : OnEventComponentBase
    {
        private Text _text;
        private TMPro.TextMeshProUGUI _textMesh;
        public string Key = "Score";
        public string DisplayFormat = "{0}";
        /// <summary>
        /// The default pads to four digits, so 7 shows as 0007.
        /// </summary>
        public string ToStringFormat = "D4";
        public int IntervalTime = 50;
        public float MaxTimeTween = 0.5f;
        /// <summary>
        /// Shown value; each change is formatted into the text by the subscriptions made in Active.
        /// </summary>
        private readonly P<int> _displayScoreProperty = new P<int>();
        private int _trueScore;
        /// <summary>
        /// Handle of the running Add or TweenTo tick stream, disposed before each new action.
        /// </summary>
        private IDisposable _scoreTweenDisposable;
    }
}
