/*
 * Defines the root view model of the ball-shooting game in two layers. The base class adds
 * properties for offering ads, a properties string, slow time, difficulty and a computed score
 * progress, along with four command signals. It serializes the scalar settings. ScoreProgress is
 * kept as a computed property: in Bind it is tied to the inherited score and level descriptor
 * properties, so it is recomputed when they change. The subclass supplies the computation as score
 * divided by the level's target score, clamped to 0–1, and exposes the board typed as the
 * ball-shooting board.
 */
using System;
using System.Collections.Generic;
using MatchThree;
using UniRx;
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using System.Linq;

namespace MatchThree {

public class BallShoot_GameRootViewModelBase : GameRootBaseViewModel {
    /// <summary>
    /// Keeps the subscription of the computed ScoreProgress binding so that ResetScoreProgress can
    /// dispose the old one before building a new one.
    /// </summary>
    private IDisposable _ScoreProgressDisposable;

    public BallShoot_GameRootViewModelBase(IEventAggregator aggregator) : base(aggregator) {
    }

    private P<float> _ScoreProgressProperty;

    private P<bool> _OfferAdsProperty;

    private P<string> _PropertiesProperty;

    private P<float> _SlowTimeProperty;

    private P<int> _DifficultyProperty;

    private Signal<BS_TimerBallCheckCommand> _BS_TimerBallCheck;
    
    private Signal<BS_CustomContinueCommand> _BS_CustomContinue;
    
    private Signal<BS_OfferAdsRespondCommand> _BS_OfferAdsRespond;
    
    private Signal<BS_GiveAnRetryCommand> _BS_GiveAnRetry;
    
    public virtual P<float> ScoreProgressProperty {
        get {
            return _ScoreProgressProperty;
        }
        set {
            _ScoreProgressProperty = value;
        }
    }
    
    public virtual P<bool> OfferAdsProperty {
        get {
            return _OfferAdsProperty;
        }
        set {
            _OfferAdsProperty = value;
        }
    }
    
    public virtual P<string> PropertiesProperty {
        get {
            return _PropertiesProperty;
        }
        set {
            _PropertiesProperty = value;
        }
    }
    
    public virtual P<float> SlowTimeProperty {
        get {
            return _SlowTimeProperty;
        }
        set {
            _SlowTimeProperty = value;
        }
    }
    
    public virtual P<int> DifficultyProperty {
        get {
            return _DifficultyProperty;
        }
        set {
            _DifficultyProperty = value;
        }
    }


    public virtual float ScoreProgress {
        get {
            return ScoreProgressProperty.Value;
        }
        set {
            ScoreProgressProperty.Value = value;
        }
    }
    
    public virtual bool OfferAds {
        get {
            return OfferAdsProperty.Value;
        }
        set {
            OfferAdsProperty.Value = value;
        }
    }
    
    public virtual string Properties {
        get {
            return PropertiesProperty.Value;
        }
        set {
            PropertiesProperty.Value = value;
        }
    }
    
    public virtual float SlowTime {
        get {
            return SlowTimeProperty.Value;
        }
        set {
            SlowTimeProperty.Value = value;
        }
    }
    
    public virtual int Difficulty {
        get {
            return DifficultyProperty.Value;
        }
        set {
            DifficultyProperty.Value = value;
        }
    }
    
    public virtual Signal<BS_TimerBallCheckCommand> BS_TimerBallCheck {
        get {
            return _BS_TimerBallCheck;
        }
        set {
            _BS_TimerBallCheck = value;
        }
    }
    
    public virtual Signal<BS_CustomContinueCommand> BS_CustomContinue {
        get {
            return _BS_CustomContinue;
        }
        set {
            _BS_CustomContinue = value;
        }
    }
    
    public virtual Signal<BS_OfferAdsRespondCommand> BS_OfferAdsRespond {
        get {
            return _BS_OfferAdsRespond;
        }
        set {
            _BS_OfferAdsRespond = value;
        }
    }
    
    public virtual Signal<BS_GiveAnRetryCommand> BS_GiveAnRetry {
        get {
            return _BS_GiveAnRetry;
        }
        set {
            _BS_GiveAnRetry = value;
        }
    }
    
    /// <summary>
    /// ResetScoreProgress has to stay after the property creation, because it uses
    /// _ScoreProgressProperty, and after base.Bind, which is where the dependent score and level
    /// descriptor properties come from.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.BS_TimerBallCheck = new Signal<BS_TimerBallCheckCommand>(this);
        this.BS_CustomContinue = new Signal<BS_CustomContinueCommand>(this);
        this.BS_OfferAdsRespond = new Signal<BS_OfferAdsRespondCommand>(this);
        this.BS_GiveAnRetry = new Signal<BS_GiveAnRetryCommand>(this);
        this._ScoreProgressProperty = new P<float>(this, "ScoreProgress");
        this._OfferAdsProperty = new P<bool>(this, "OfferAds");
        this._PropertiesProperty = new P<string>(this, "Properties");
        this._SlowTimeProperty = new P<float>(this, "SlowTime");
        this._DifficultyProperty = new P<int>(this, "Difficulty");
        ResetScoreProgress();
    }
    
    public virtual void ExecuteBS_TimerBallCheck() {
        BS_TimerBallCheck.OnNext(new BS_TimerBallCheckCommand());
    }
    
    public virtual void ExecuteBS_CustomContinue(bool argument) {
        BS_CustomContinue.OnNext(new BS_CustomContinueCommand(){Argument = argument});
    }
    
    public virtual void ExecuteBS_OfferAdsRespond(bool argument) {
        BS_OfferAdsRespond.OnNext(new BS_OfferAdsRespondCommand(){Argument = argument});
    }
    
    public virtual void ExecuteBS_GiveAnRetry() {
        BS_GiveAnRetry.OnNext(new BS_GiveAnRetryCommand());
    }
    
    /// <summary>
    /// ScoreProgress and Properties are not read or written here. ScoreProgress is rebuilt from its
    /// dependents.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        OfferAds = stream.DeserializeBool("OfferAds");
        SlowTime = stream.DeserializeFloat("SlowTime");
        Difficulty = stream.DeserializeInt("Difficulty");
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeBool("OfferAds", OfferAds);
        stream.SerializeFloat("SlowTime", SlowTime);
        stream.SerializeInt("Difficulty", Difficulty);
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("BS_TimerBallCheck", BS_TimerBallCheck){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("BS_CustomContinue", BS_CustomContinue){ParameterType = typeof(bool)});
        list.Add(new ViewModelCommandInfo("BS_OfferAdsRespond", BS_OfferAdsRespond){ParameterType = typeof(bool)});
        list.Add(new ViewModelCommandInfo("BS_GiveAnRetry", BS_GiveAnRetry){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // ScoreProgress is the only property in this class registered with the last flag set,
        // matching its computed binding.
        list.Add(new ViewModelPropertyInfo(_ScoreProgressProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_OfferAdsProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SlowTimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DifficultyProperty, false, false, false, false));
    }
    
    /// <summary>
    /// Yields the score and level descriptor properties. The trailing yield break ends the sequence
    /// whether or not the level descriptor is set, so the result is always these two.
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetScoreProgressDependents() {
        
                yield return ScoreProperty;
        yield return LevelDescriptorProperty;
                if (LevelDescriptorProperty.Value != null)
                yield break;
    }
    
    /// <summary>
    /// ToComputed recalculates ScoreProgress with ComputeScoreProgress whenever one of the
    /// dependent properties changes. DisposeWith ties the new subscription to this view model's
    /// lifetime. The dependents are collected into an array when this runs, so changes to
    /// GetScoreProgressDependents take effect only on the next reset.
    /// </summary>
    public virtual void ResetScoreProgress() {
        
                if ((_ScoreProgressDisposable != null))  {
                    this._ScoreProgressDisposable.Dispose();
                }
                this._ScoreProgressDisposable = _ScoreProgressProperty.ToComputed(this.ComputeScoreProgress, this.GetScoreProgressDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// The base result is always 0; subclasses override this to give real progress.
    /// </summary>
    public virtual float ComputeScoreProgress() {
        return 0f;
    }
}

public class BallShoot_GameRootViewModel : BallShoot_GameRootViewModelBase {
    public BallShoot_GameRootViewModel(IEventAggregator aggregator) : base(aggregator) {
    }

    public BallShoot_GameBoardViewModel GameBoard
    {
        // Uses an as-cast, so this is null when Board is missing or is some other board type.
        get { return (Board as BallShoot_GameBoardViewModel); }
    }
    public override float ComputeScoreProgress()
    {
        // The guard returns 0 when there is no level descriptor, no score, or a zero target. The
        // zero-target check keeps the float division from producing infinity.
        if (LevelDescriptor == null || Score == 0 || LevelDescriptor.TargetScore == 0) return 0;
        // For example, a Score of 450 with a TargetScore of 600 gives 0.75, and a Score of 900
        // gives 1.5, which is clamped to 1.
        return Mathf.Clamp(Score * 1f / LevelDescriptor.TargetScore, 0, 1);
    }
}

}
