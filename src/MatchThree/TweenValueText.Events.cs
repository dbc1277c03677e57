/*
 * Shows an integer score in a Text or TextMeshProUGUI and animates changes to it. Handler accepts
 * TweenValueTextUpdate events for this Key and runs Set, Add, TweenTo and DoTweenTo on
 * _displayScoreProperty. The subscriptions made in Active format each new value into the text.
 * _trueScore tracks where the running action will end. The Test methods and PublishAction build
 * events for the event system.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;
using UniRx;
using  Component = UnityEngine.Component;

namespace MatchThree
{
    public partial class TweenValueText
    {
        public override void Active()
        {
            base.Active();
            _text = GetComponent<UnityEngine.UI.Text>();
            _textMesh = GetComponent<TMPro.TextMeshProUGUI>();
            if (_text == null && _textMesh == null)
            {
                Debug.LogError("Neither Text nor TextMesh found on this component");
            }
            
            if (Key.Length == 0)
            {
                Debug.LogError("Key must set");
            }

            // Check assigns this name, so the error is logged if Active runs while EventName still
            // holds another name.
            if (this.EventName != "TweenValueTextUpdate")
            {
                Debug.LogError("Event is invalid");
            }

            if (_text != null)
            {
                // The literal "0" ignores both formats; values pushed through the subscription
                // below replace it.
                _text.text = "0";
                // ToStringFormat applies first, then DisplayFormat: with the default D4, 42
                // becomes 0042.
                _displayScoreProperty.Subscribe(score => { _text.text = string.Format(DisplayFormat, score.ToString(ToStringFormat)); });
            }

            if (_textMesh != null)
            {
                _textMesh.text = "0";
                _displayScoreProperty.Subscribe(score => { _textMesh.text = string.Format(DisplayFormat, score.ToString(ToStringFormat)); });
            }
            
        }

        public override void Handler<T>(T data)
        {
            base.Handler(data);
            var action = data as TweenValueTextUpdate;
            if (action != null)
            {
                if (action.Key == this.Key)
                {
                    // Cancels any running tick stream or DOTween tween before a new action starts.
                    if (_scoreTweenDisposable != null)
                        _scoreTweenDisposable.Dispose();
                    this.DOKill();
                    if (action.Action == TextChangeAction.Set)
                    {
                        // Set has no tween: display and true score jump together, so a later Add
                        // finds no remainder.
                        _displayScoreProperty.Value = action.Value;
                        _trueScore = action.Value;
                    }

                    if (action.Action == TextChangeAction.Add)
                    {
                        //Check if true score is synced
                        int preTween = (_trueScore - _displayScoreProperty.Value);
                        // For example, if a cancelled tween left the display at 40 while
                        // _trueScore was 50, adding 20 gives add 30. That is step 3 over 10 ticks
                        // plus a final tick of 0, ending at 70. After a cancelled downward tween add
                        // can be negative: the ticks come from its size and the step takes its sign.
                        int add = preTween + action.Value;
                        _trueScore += action.Value;
                        // With the defaults of 50 ms and 0.5 s the budget is 10 ticks, and larger
                        // amounts raise the step so the count stays near it. For example, 35 gives
                        // step 3, 11 full ticks and a last tick of 2.
                        int maxInterval = Mathf.CeilToInt((1000f/IntervalTime)*MaxTimeTween);
                        int addEveryInterval = Mathf.FloorToInt((Mathf.Abs(add)*1f)/maxInterval);
                        addEveryInterval = Mathf.Clamp(addEveryInterval, 1, addEveryInterval) * (add < 0 ? -1 : 1);
                        // Dividing a negative add by the negative step still gives a positive tick
                        // count.
                        int interval = Mathf.FloorToInt((add*1f)/addEveryInterval);
                        int lastAdd = add - addEveryInterval*interval;

                        _scoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(IntervalTime)).Take(interval + 1)
                            .Subscribe(l => { _displayScoreProperty.Value += (l == interval) ? lastAdd : addEveryInterval; });
                    }

                    if (action.Action == TextChangeAction.TweenTo)
                    {
                        //Check if true score is synced
                        int move = (action.Value - _displayScoreProperty.Value);
                        // Unlike Add, the step here stays positive, and reverse chooses between
                        // adding and subtracting.
                        var reverse = move < 0;
                        _trueScore = action.Value;
                        int maxInterval = Mathf.CeilToInt((1000f/IntervalTime)*MaxTimeTween);
                        // A small move such as 3 gives step floor(0.3) = 0, which is raised to 1:
                        // three ticks of 1 and a last tick of 0.
                        int addEveryInterval = Mathf.FloorToInt((Mathf.Abs(move)*1f)/maxInterval);
                        addEveryInterval = Mathf.Clamp(addEveryInterval, 1, addEveryInterval);
                        int interval = Mathf.FloorToInt((Mathf.Abs(move)*1f)/addEveryInterval);
                        // lastAdd is the remainder below one step, so the full steps and lastAdd
                        // together cover exactly the size of move.
                        int lastAdd = Mathf.Abs(move) - addEveryInterval*interval;
                        _scoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(IntervalTime)).Take(interval + 1)
                            .Subscribe(l =>
                            {
                                if (!reverse)
                                {
                                    _displayScoreProperty.Value += (l == interval) ? lastAdd : addEveryInterval;
                                }
                                else
                                {
                                    _displayScoreProperty.Value -= (l == interval) ? lastAdd : addEveryInterval;
                                }
                            });
                    }

                    if (action.Action == TextChangeAction.DoTweenTo)
                    {
                        _trueScore = action.Value;
                        // Tweens the int directly through its getter and setter over Duration
                        // seconds; the next action kills it.
                        DOTween.To(() => _displayScoreProperty.Value, x => _displayScoreProperty.Value = x, action.Value, action.Duration).SetTarget(this);
                    }
                }
            }
            else
            {
                Debug.LogError("Event is invalid");
            }
        }

        public override bool Check()
        {
            this.EventName = "TweenValueTextUpdate";
            return base.Check();
        }

        /// <summary>
        /// The Test helpers always use the key Score, so they reach only components whose Key is
        /// Score, as it is by default.
        /// </summary>
        public void TestAdd(int value)
        {
            Publish(new TweenValueTextUpdate() { Action = TextChangeAction.Add, Key = "Score", Value = value });
        }

        public void TestTweenTo(int value)
        {
            Publish(new TweenValueTextUpdate() { Action = TextChangeAction.TweenTo, Key = "Score", Value = value });
        }

        public void TestSetValue(int value)
        {
            Publish(new TweenValueTextUpdate() { Action = TextChangeAction.Set, Key = "Score", Value = value });
        }

        public void PublishAction(TextChangeAction action, int value)
        {
            // Duration is set to MaxTimeTween, but only DoTweenTo reads it. Add and TweenTo pace
            // themselves with the receiving component's IntervalTime and MaxTimeTween.
            Publish(new TweenValueTextUpdate() { Action = action, Value = value, Duration = MaxTimeTween, Key = this.Key});
        }
    }
}
