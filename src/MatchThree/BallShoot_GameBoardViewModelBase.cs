/*
 * Defines the view model for the ball-shooting game board, in two layers: a base class that holds
 * the board's state and commands, and a subclass that adds the game-flow logic. The base class
 * creates its observable properties, collections and command signals in Bind, pushes typed command
 * objects through the signals in the Execute methods, and saves or restores state through the
 * serializer stream. The subclass keeps pools of spawner, gunner and background view models that
 * it reuses or grows on demand. It also exposes coroutine-based phases (moving back, finalizing,
 * waiting for spawners, bonus) that turn off the gunner and then poll the active spawners once per
 * frame until none is busy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MatchThree;

using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UniRx;
using System.Linq;

namespace MatchThree {

/// <summary>
/// Every property, collection and signal field stays null until Bind runs, so the value accessors
/// below throw NullReferenceException if they are used before binding.
/// </summary>
public class BallShoot_GameBoardViewModelBase : GameBoardBaseViewModel {

    public BallShoot_GameBoardViewModelBase(IEventAggregator aggregator) : base(aggregator) {
    }

    private P<BallShoot_GunnerViewModel> _GunnerProperty;

    private P<float> _SlowTimeProperty;

    private P<bool> _StopProperty;

    private P<BallShoot_BackgroundViewModel> _CurrentBackgroundProperty;

    private P<bool> _ActionBlockProperty;

    private ModelCollection<BallShoot_SpawnerViewModel> _Spawners;

    private ModelCollection<BallShoot_GunnerViewModel> _Gunners;

    private ModelCollection<BallShoot_BackgroundViewModel> _Backgrounds;

    private Signal<BS_PrepareMapCommand> _BS_PrepareMap;
    
    private Signal<BS_StopCommand> _BS_Stop;
    
    private Signal<BS_CreateSpecialBallCommand> _BS_CreateSpecialBall;
    
    private Signal<BS_StartSlowingCommand> _BS_StartSlowing;
    
    private Signal<BS_BoardMovingBackCommand> _BS_BoardMovingBack;
    
    public virtual P<BallShoot_GunnerViewModel> GunnerProperty {
        get {
            return _GunnerProperty;
        }
        set {
            _GunnerProperty = value;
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
    
    public virtual P<bool> StopProperty {
        get {
            return _StopProperty;
        }
        set {
            _StopProperty = value;
        }
    }
    
    public virtual P<BallShoot_BackgroundViewModel> CurrentBackgroundProperty {
        get {
            return _CurrentBackgroundProperty;
        }
        set {
            _CurrentBackgroundProperty = value;
        }
    }
    
    public virtual P<bool> ActionBlockProperty {
        get {
            return _ActionBlockProperty;
        }
        set {
            _ActionBlockProperty = value;
        }
    }


    public virtual BallShoot_GunnerViewModel Gunner {
        get {
            return GunnerProperty.Value;
        }
        set {
            GunnerProperty.Value = value;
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
    
    public virtual bool Stop {
        get {
            return StopProperty.Value;
        }
        set {
            StopProperty.Value = value;
        }
    }
    
    public virtual BallShoot_BackgroundViewModel CurrentBackground {
        get {
            return CurrentBackgroundProperty.Value;
        }
        set {
            CurrentBackgroundProperty.Value = value;
        }
    }
    
    public virtual bool ActionBlock {
        get {
            return ActionBlockProperty.Value;
        }
        set {
            ActionBlockProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<BallShoot_SpawnerViewModel> Spawners {
        get {
            return _Spawners;
        }
        set {
            _Spawners = value;
        }
    }
    
    public virtual ModelCollection<BallShoot_GunnerViewModel> Gunners {
        get {
            return _Gunners;
        }
        set {
            _Gunners = value;
        }
    }
    
    public virtual ModelCollection<BallShoot_BackgroundViewModel> Backgrounds {
        get {
            return _Backgrounds;
        }
        set {
            _Backgrounds = value;
        }
    }
    
    public virtual Signal<BS_PrepareMapCommand> BS_PrepareMap {
        get {
            return _BS_PrepareMap;
        }
        set {
            _BS_PrepareMap = value;
        }
    }
    
    public virtual Signal<BS_StopCommand> BS_Stop {
        get {
            return _BS_Stop;
        }
        set {
            _BS_Stop = value;
        }
    }
    
    public virtual Signal<BS_CreateSpecialBallCommand> BS_CreateSpecialBall {
        get {
            return _BS_CreateSpecialBall;
        }
        set {
            _BS_CreateSpecialBall = value;
        }
    }
    
    public virtual Signal<BS_StartSlowingCommand> BS_StartSlowing {
        get {
            return _BS_StartSlowing;
        }
        set {
            _BS_StartSlowing = value;
        }
    }
    
    public virtual Signal<BS_BoardMovingBackCommand> BS_BoardMovingBack {
        get {
            return _BS_BoardMovingBack;
        }
        set {
            _BS_BoardMovingBack = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first so the inherited members exist before these are added. Each property
    /// and collection gets the name that the serializer keys and the property info lists use.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.BS_PrepareMap = new Signal<BS_PrepareMapCommand>(this);
        this.BS_Stop = new Signal<BS_StopCommand>(this);
        this.BS_CreateSpecialBall = new Signal<BS_CreateSpecialBallCommand>(this);
        this.BS_StartSlowing = new Signal<BS_StartSlowingCommand>(this);
        this.BS_BoardMovingBack = new Signal<BS_BoardMovingBackCommand>(this);
        this._GunnerProperty = new P<BallShoot_GunnerViewModel>(this, "Gunner");
        this._SlowTimeProperty = new P<float>(this, "SlowTime");
        this._StopProperty = new P<bool>(this, "Stop");
        this._CurrentBackgroundProperty = new P<BallShoot_BackgroundViewModel>(this, "CurrentBackground");
        this._ActionBlockProperty = new P<bool>(this, "ActionBlock");
        this._Spawners = new ModelCollection<BallShoot_SpawnerViewModel>(this, "Spawners");
        this._Gunners = new ModelCollection<BallShoot_GunnerViewModel>(this, "Gunners");
        this._Backgrounds = new ModelCollection<BallShoot_BackgroundViewModel>(this, "Backgrounds");
    }
    
    /// <summary>
    /// Each Execute method wraps its argument, if it has one, in a new command object and publishes
    /// it on the matching signal. Whatever subscribes to that signal does the actual work.
    /// </summary>
    public virtual void ExecuteBS_PrepareMap(BallShootLevel argument) {
        BS_PrepareMap.OnNext(new BS_PrepareMapCommand(){Argument = argument});
    }
    
    public virtual void ExecuteBS_Stop() {
        BS_Stop.OnNext(new BS_StopCommand());
    }
    
    public virtual void ExecuteBS_CreateSpecialBall(BallSpecial argument) {
        BS_CreateSpecialBall.OnNext(new BS_CreateSpecialBallCommand(){Argument = argument});
    }
    
    public virtual void ExecuteBS_StartSlowing(float argument) {
        BS_StartSlowing.OnNext(new BS_StartSlowingCommand(){Argument = argument});
    }
    
    public virtual void ExecuteBS_BoardMovingBack() {
        BS_BoardMovingBack.OnNext(new BS_BoardMovingBackCommand());
    }
    
    /// <summary>
    /// Reads the scalar fields on every call. References to other view models and the three
    /// collections are read only on a deep stream, and the collections are cleared first so a
    /// repeated read replaces their contents instead of appending to them.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        if (stream.DeepSerialize) {
            Gunner = stream.DeserializeObject<BallShoot_GunnerViewModel>("Gunner");
        }
        SlowTime = stream.DeserializeFloat("SlowTime");
        Stop = stream.DeserializeBool("Stop");
        if (stream.DeepSerialize) {
            CurrentBackground = stream.DeserializeObject<BallShoot_BackgroundViewModel>("CurrentBackground");
        }
        ActionBlock = stream.DeserializeBool("ActionBlock");
        if (stream.DeepSerialize) {
            Spawners.Clear();
            Spawners.AddRange(stream.DeserializeObjectArray<BallShoot_SpawnerViewModel>("Spawners"));
        }
        if (stream.DeepSerialize) {
            Gunners.Clear();
            Gunners.AddRange(stream.DeserializeObjectArray<BallShoot_GunnerViewModel>("Gunners"));
        }
        if (stream.DeepSerialize) {
            Backgrounds.Clear();
            Backgrounds.AddRange(stream.DeserializeObjectArray<BallShoot_BackgroundViewModel>("Backgrounds"));
        }
    }
    
    /// <summary>
    /// Mirrors Read: SlowTime, Stop and ActionBlock are always written, while Gunner,
    /// CurrentBackground and the collections are written only on a deep stream.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        if (stream.DeepSerialize) {
            stream.SerializeObject("Gunner", Gunner);
        }
        stream.SerializeFloat("SlowTime", SlowTime);
        stream.SerializeBool("Stop", Stop);
        if (stream.DeepSerialize) {
            stream.SerializeObject("CurrentBackground", CurrentBackground);
        }
        stream.SerializeBool("ActionBlock", ActionBlock);
        if (stream.DeepSerialize) {
            stream.SerializeArray<BallShoot_SpawnerViewModel>("Spawners", Spawners);
        }
        if (stream.DeepSerialize) {
            stream.SerializeArray<BallShoot_GunnerViewModel>("Gunners", Gunners);
        }
        if (stream.DeepSerialize) {
            stream.SerializeArray<BallShoot_BackgroundViewModel>("Backgrounds", Backgrounds);
        }
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("BS_PrepareMap", BS_PrepareMap){ParameterType = typeof(BallShootLevel)});
        list.Add(new ViewModelCommandInfo("BS_Stop", BS_Stop){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("BS_CreateSpecialBall", BS_CreateSpecialBall){ParameterType = typeof(BallSpecial)});
        list.Add(new ViewModelCommandInfo("BS_StartSlowing", BS_StartSlowing){ParameterType = typeof(float)});
        list.Add(new ViewModelCommandInfo("BS_BoardMovingBack", BS_BoardMovingBack){ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// The two view-model references get the first flag set, and the three collections get the
    /// first two flags set. The plain float and bool properties get no flags.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_GunnerProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SlowTimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StopProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentBackgroundProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ActionBlockProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Spawners, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Gunners, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Backgrounds, true, true, false, false));
    }
}

public class BallShoot_GameBoardViewModel : BallShoot_GameBoardViewModelBase {
    public BallShoot_GameBoardViewModel(IEventAggregator aggregator) : base(aggregator) {
    }

    /// <summary>
    /// Filled by injection; the Get methods below use these controllers to create new pooled view
    /// models when none is free.
    /// </summary>
    [Inject]
    public BallShoot_SpawnerController BallShoot_SpawnerController;

    [Inject]
    public BallShoot_GunnerController BallShoot_GunnerController;

    [Inject]
    public BallShoot_BackgroundController BallShoot_BackgroundController;

    public IObservable<Unit> IOMovingBack()
    {
        return Observable.FromCoroutine(IEMovingBack);
    }

    /// <summary>
    /// Turns off gunner input, sends a moving-back command to each active spawner, and then yields
    /// one frame at a time while any active spawner reports Busy. If no active spawner is busy, it
    /// finishes in the same frame and turns input back on at once.
    /// </summary>
    IEnumerator IEMovingBack()
    {
        Gunner.IsPlaying = false;
        foreach (var item in Spawners)
        {
            if (item.Active == false) continue;
            item.ExecuteBS_SpawnerMovingBack();
        }
        while (Spawners.Any(x=>x.Active == true && x.Busy == true))
        {
            yield return null;
        }
        Gunner.IsPlaying = true;
    }

    public IObservable<Unit> IOFinalizeGame()
    {
        // This runs when IOFinalizeGame is called, before the returned observable is subscribed
        // and the coroutine starts.
        Gunner.Instruction = false;
        return Observable.FromCoroutine(IEFinalizeGame);
    }

    public IObservable<Unit> IOWaitToSpawnerReady()
    {
        return Observable.FromCoroutine(IEWaitToSpawnerReady);
    }

    /// <summary>
    /// Sets ActionBlock and leaves it set when the coroutine ends. After every active spawner stops
    /// being busy it waits one more frame, so subscribers are notified no earlier than the frame
    /// after the spawners settle.
    /// </summary>
    IEnumerator IEFinalizeGame()
    {
        ActionBlock = true;
        MyAudioControllerService.Instance.Play(SoundEnum.GameLose);
        Gunner.IsPlaying = false;
        foreach (var item in Spawners)
        {
            if (item.Active == false) continue;
            item.ExecuteBS_SpawnerFinalize();
        }
        while (Spawners.Any(x => x.Active == true && x.Busy == true))
        {
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// A do-while loop, so it always yields at least one frame, even when every spawner is already
    /// ready. A pass ends the wait only if each active spawner returns true from FinishInit and has
    /// Prepare false. Inactive spawners are ignored.
    /// </summary>
    IEnumerator IEWaitToSpawnerReady()
    {
        bool finish;
        do
        {
            finish = true;
            foreach (var item in Spawners)
            {
                if (item.Active == false) continue;
                if (item.FinishInit() == false || item.Prepare)
                    finish = false;
            }
            yield return null;
        } while (finish == false);
    }


    /// <summary>
    /// Returned as a raw IEnumerator rather than an observable, so the caller has to run it as a
    /// coroutine. The interstitial is shown only after all active spawners stop being busy, and
    /// then the coroutine waits 0.05 seconds.
    /// </summary>
    public IEnumerator IEDoBonus()
    {
        MyAudioControllerService.Instance.Play(SoundEnum.GameClear);
        Gunner.IsPlaying = false;
        foreach (var item in Spawners)
        {
            if (item.Active == false) continue;
            item.ExecuteBS_SpawnerCalBonus();
        }
        while (Spawners.Any(x => x.Active == true && x.Busy == true))
        {
            yield return null;
        }
        AdsManagerService.ShowInterstitial();
        yield return new WaitForSeconds(0.05f);
    }

    /// <summary>
    /// Pool lookup: reuses the first spawner with Active false, otherwise creates one through the
    /// controller and adds it to Spawners. In both cases SpawnCount is reset to 0, so a reused
    /// spawner starts like a new one.
    /// </summary>
    public BallShoot_SpawnerViewModel GetAnItem()
    {
        var spawner = Spawners.ToList().Find(x=>x.Active == false);
        if (spawner == null)
        {
            spawner = BallShoot_SpawnerController.CreateBallShoot_Spawner();
            Spawners.Add(spawner);
        }
        spawner.Active = true;
        spawner.SpawnCount = 0;
        return spawner;
    }

    public BallShoot_GunnerViewModel GetAGunner()
    {
        // A gunner is reused only if it is both inactive and hidden. One that is inactive but
        // still displayed causes a new gunner to be created.
        var gunner = Gunners.ToList().Find(x => x.Active == false && x.Display == false);
        if (gunner == null)
        {
            gunner = BallShoot_GunnerController.CreateBallShoot_Gunner();
            Gunners.Add(gunner);
        }
        gunner.Active = true;
        gunner.Display = true;
        return gunner;
    }

    public BallShoot_BackgroundViewModel GetABackground()
    {
        // Uses the same reuse rule as GetAGunner: a background is reused only if Active and
        // Display are both false.
        var background = Backgrounds.ToList().Find(x => x.Active == false && x.Display == false);
        if (background == null)
        {
            background = BallShoot_BackgroundController.CreateBallShoot_Background();
            Backgrounds.Add(background);
        }
        background.Active = true;
        background.Display = true;
        return background;
    }

    public void CheckGameFinish()
    {
        // All returns true on an empty sequence, so ExecuteGB_Win also runs when no spawner is
        // active.
        if (Spawners.Where(x=>x.Active == true).All(x => x.IsFinish()))
        {
            ExecuteGB_Win();
        }
    }

    /// <summary>
    /// Every call sends a toast that reports whether a firing ball exists and whether it is active.
    /// </summary>
    public bool IsReadyToFire()
    {
        var messg = "Gunner.FiringBall != null : " + (Gunner.FiringBall != null);
        if (Gunner.FiringBall != null)
        {
            messg += "\n Gunner.FiringBall.Active" + Gunner.FiringBall.Active;
        }
        BallShootGameService.Instance.SendToast(messg);
        var firingCheck = Gunner.FiringBall == null || (Gunner.FiringBall != null && Gunner.FiringBall.Active == false);
        // True only when no active spawner has IsMoving false. For example, with two active
        // spawners where one has IsMoving true and the other false, movingCheck is false and the
        // method returns false.
        var movingCheck = !Spawners.Any(x => x.Active == true && x.IsMoving == false);
        return  firingCheck && movingCheck;
    }

    /// <summary>
    /// Hides every ball in every spawner, including inactive spawners, and then hides the gunner's
    /// current ball. Gunner and Gunner.CurrentBall must be non-null here.
    /// </summary>
    public void DeactiveBall()
    {
        foreach (var spawner in Spawners)
        {
            foreach (var ball in spawner.Balls)
            {
                ball.Active = false;
                ball.Display = false;
            }
        }
        Gunner.CurrentBall.Active = false;
        Gunner.CurrentBall.Display = false;
    }
}

}
