/*
 * Drives an Image's fillAmount from an integer that moves toward a value in steps, so a bar fills
 * gradually. Handler reacts only to TweenImageFillUpdate events carrying this component's Key. Set
 * jumps to the value, Add and TweenTo step it on a UniRx timer every IntervalTime milliseconds,
 * and DoTweenTo hands it to DOTween. Each action stores its intended end value in _trueScore.
 * Active turns the value into a fraction of _targetScore, which only Set changes.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;
using UniRx;


namespace MatchThree
{
    public partial class TweenImageFill
    {
        public override void Active()
        {
            base.Active();
            _image = GetComponent<UnityEngine.UI.Image>();
            if (Key.Length == 0)
            {
                Debug.LogError("Key must set");
            }

            if (_image != null)
            {
                _image.fillAmount = 0f;
                _valueProperty.Subscribe(value =>
                {
                    if (_targetScore > 0)
                    {
                        // The float factor forces float division: value 30 with target 120 gives
                        // 0.25, where integer division would give 0.
                        _image.fillAmount = value*1.0f/_targetScore;
                    }
                    else
                    {
                        // A target of 0 or less, as before any Set, keeps the bar empty instead of
                        // dividing by zero.
                        _image.fillAmount = 0f;
                    }

                });
            }
        }

        public override void Handler<T>(T data)
        {
            base.Handler(data);
            var action = data as TweenImageFillUpdate;
            if (action != null)
            {
                if (action.Key == this.Key)
                {
                    // Stops the running tick stream or DOTween tween so two never change the value
                    // at once.
                    if (_scoreTweenDisposable != null)
                        _scoreTweenDisposable.Dispose();
                    this.DOKill();
                    if (action.Action == TweenImageFillAction.Set)
                    {
                        // Set is immediate and is the only action that also sets the target used
                        // for the fill fraction.
                        _trueScore = action.Value;
                        _targetScore = action.Target;
                        _valueProperty.Value = action.Value;
                    }

                    if (action.Action == TweenImageFillAction.Add)
                    {
                        //Check if true score is synced
                        int preTween = (_trueScore - _valueProperty.Value);
                        // preTween is the part of a cancelled tween not yet shown. Folding it in
                        // lets the new tween end on _trueScore. After a cancelled downward tween add
                        // can be negative: the ticks come from its size and the step takes its sign.
                        int add = preTween + action.Value;
                        _trueScore += action.Value;
                        // Tick budget for MaxTimeTween. With 50 ms and 0.5 s it is ceil(20 × 0.5)
                        // = 10 ticks.
                        int maxInterval = Mathf.CeilToInt((1000f/IntervalTime)*MaxTimeTween);
                        int addEveryInterval = Mathf.FloorToInt((Mathf.Abs(add)*1f)/maxInterval);
                        // Clamping to at least 1 keeps small amounts moving one unit per tick. For
                        // example, add -25 gives step -2, 12 full ticks and a final -1.
                        addEveryInterval = Mathf.Clamp(addEveryInterval, 1, addEveryInterval) * (add < 0 ? -1 : 1);
                        int interval = Mathf.FloorToInt((add*1f)/addEveryInterval);
                        int lastAdd = add - addEveryInterval*interval;

                        // Take(interval + 1) applies the full step on ticks 0 to interval - 1 and
                        // applies lastAdd on the last tick.
                        _scoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(IntervalTime)).Take(interval + 1)
                            .Subscribe(l => { _valueProperty.Value += (l == interval) ? lastAdd : addEveryInterval; });
                    }

                    if (action.Action == TweenImageFillAction.TweenTo)
                    {
                        //Check if true score is synced
                        int move = (action.Value - _valueProperty.Value);
                        // TweenTo ignores any unshown remainder and moves from the shown value
                        // straight to action.Value. Its step stays positive, and reverse picks the
                        // direction.
                        var reverse = move < 0;
                        _trueScore = action.Value;
                        int maxInterval = Mathf.CeilToInt((1000f/IntervalTime)*MaxTimeTween);
                        int addEveryInterval = Mathf.FloorToInt((Mathf.Abs(move)*1f)/maxInterval);
                        addEveryInterval = Mathf.Clamp(addEveryInterval, 1, addEveryInterval);
                        // Example: going from 0 to 25, the step is floor(2.5) = 2, which gives 12
                        // ticks of 2 and a last tick of 1, 13 ticks in all.
                        int interval = Mathf.FloorToInt((Mathf.Abs(move)*1f)/addEveryInterval);
                        int lastAdd = Mathf.Abs(move) - addEveryInterval*interval;
                        _scoreTweenDisposable = Observable.Interval(TimeSpan.FromMilliseconds(IntervalTime)).Take(interval + 1)
                            .Subscribe(l =>
                            {
                                if (!reverse)
                                {
                                    _valueProperty.Value += (l == interval) ? lastAdd : addEveryInterval;
                                }
                                else
                                {
                                    _valueProperty.Value -= (l == interval) ? lastAdd : addEveryInterval;
                                }
                            });
                    }

                    if (action.Action == TweenImageFillAction.DoTweenTo)
                    {
                        _trueScore = action.Value;
                        // Runs on DOTween over DoTweenDuration seconds instead of the tick stream; the
                        // next action kills it.
                        DOTween.To(() => _valueProperty.Value, x => _valueProperty.Value = x, action.Value, action.DoTweenDuration).SetTarget(this);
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
            // Overwrites any inspector value so base.Check sees TweenImageFillUpdate.
            this.EventName = "TweenImageFillUpdate";
            return base.Check();
        }

        public void PublishAction(TweenImageFillAction action, int value, int target = 0)
        {
            Publish(new TweenImageFillUpdate() { Action = action, Value = value, Target = target, DoTweenDuration = MaxTimeTween, Key = this.Key});
        }
    }
}
