/*
 * Holds the observable state of a ball-shooting spawner: eleven single-value properties, two ball
 * collections and eight command signals, all of them created in Bind. The plain properties such as
 * Interval or Busy only read and write the Value of their P wrapper. Until Bind runs, the wrapper
 * fields are null, so those properties throw NullReferenceException. Each Execute method sends a
 * new command object through its signal, and BS_SpawnPrepareMap carries a BallShoot_Spawnner
 * argument. Read and Write store the scalar values by name, while LastBall and the two collections
 * are stored only when the stream asks for deep serialization. FillCommands and FillProperties
 * report the signals and wrappers to the framework under the same names.
 */
namespace MatchThree {
    using UnityEngine;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class BallShoot_SpawnerViewModelBase : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// The three members that hold ball view models are LastBall, Balls and CurrentBalls, and
        /// they are the only ones Read and Write handle under DeepSerialize. LastBall is one of
        /// them.
        /// </summary>
        private P<BallShoot_BallViewModel> _LastBallProperty;
        
        private P<float> _IntervalProperty;
        
        private P<bool> _IsMovingProperty;
        
        private P<bool> _ActiveProperty;
        
        /// <summary>
        /// Descirptor and Path never pass through Read or Write. After a Read they keep whatever
        /// values they had before.
        /// </summary>
        private P<BallShoot_Spawnner> _DescirptorProperty;
        
        private P<BeizureCurvePath> _PathProperty;
        
        private P<bool> _PrepareProperty;
        
        private P<bool> _BusyProperty;
        
        private P<bool> _IsPlayingProperty;
        
        private P<float> _HoleOpenessProperty;
        
        private P<float> _SpinSpeedProperty;
        
        /// <summary>
        /// Balls and CurrentBalls are separate collections of the same item type. Read clears and
        /// refills each one on its own, so one list does not depend on the other.
        /// </summary>
        private ModelCollection<BallShoot_BallViewModel> _Balls;
        
        private ModelCollection<BallShoot_BallViewModel> _CurrentBalls;
        
        private Signal<BS_StartSpawnCommand> _BS_StartSpawn;
        
        private Signal<BS_SpawnPrepareMapCommand> _BS_SpawnPrepareMap;
        
        private Signal<BS_SpawnerStopCommand> _BS_SpawnerStop;
        
        private Signal<BS_SpawnerFinalizeCommand> _BS_SpawnerFinalize;
        
        private Signal<BS_SpawnerMoveCommand> _BS_SpawnerMove;
        
        private Signal<BS_ShowIntouchCommand> _BS_ShowIntouch;
        
        private Signal<BS_SpawnerMovingBackCommand> _BS_SpawnerMovingBack;
        
        private Signal<BS_SpawnerCalBonusCommand> _BS_SpawnerCalBonus;

        /// <summary>
        /// Only passes the aggregator to the base class. No wrapper or signal exists until Bind is
        /// called.
        /// </summary>
        public BallShoot_SpawnerViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Setting a wrapper property replaces the P instance itself. LastBall then reads and
        /// writes the new instance, and FillProperties reports whichever instance the field holds
        /// when it is called.
        /// </summary>
        public virtual P<BallShoot_BallViewModel> LastBallProperty {
            get {
                return _LastBallProperty;
            }
            set {
                _LastBallProperty = value;
            }
        }
        
        public virtual P<float> IntervalProperty {
            get {
                return _IntervalProperty;
            }
            set {
                _IntervalProperty = value;
            }
        }
        
        public virtual P<bool> IsMovingProperty {
            get {
                return _IsMovingProperty;
            }
            set {
                _IsMovingProperty = value;
            }
        }
        
        public virtual P<bool> ActiveProperty {
            get {
                return _ActiveProperty;
            }
            set {
                _ActiveProperty = value;
            }
        }
        
        public virtual P<BallShoot_Spawnner> DescirptorProperty {
            get {
                return _DescirptorProperty;
            }
            set {
                _DescirptorProperty = value;
            }
        }
        
        public virtual P<BeizureCurvePath> PathProperty {
            get {
                return _PathProperty;
            }
            set {
                _PathProperty = value;
            }
        }
        
        public virtual P<bool> PrepareProperty {
            get {
                return _PrepareProperty;
            }
            set {
                _PrepareProperty = value;
            }
        }
        
        public virtual P<bool> BusyProperty {
            get {
                return _BusyProperty;
            }
            set {
                _BusyProperty = value;
            }
        }
        
        public virtual P<bool> IsPlayingProperty {
            get {
                return _IsPlayingProperty;
            }
            set {
                _IsPlayingProperty = value;
            }
        }
        
        public virtual P<float> HoleOpenessProperty {
            get {
                return _HoleOpenessProperty;
            }
            set {
                _HoleOpenessProperty = value;
            }
        }
        
        public virtual P<float> SpinSpeedProperty {
            get {
                return _SpinSpeedProperty;
            }
            set {
                _SpinSpeedProperty = value;
            }
        }
        
        /// <summary>
        /// Delegates to LastBallProperty.Value. The getter and setter work only after Bind, or a
        /// setter call, has put a wrapper in the field.
        /// </summary>
        public virtual BallShoot_BallViewModel LastBall {
            get {
                return LastBallProperty.Value;
            }
            set {
                LastBallProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Interval, HoleOpeness and SpinSpeed are floats, and Read and Write store them with
        /// DeserializeFloat and SerializeFloat under their own names.
        /// </summary>
        public virtual float Interval {
            get {
                return IntervalProperty.Value;
            }
            set {
                IntervalProperty.Value = value;
            }
        }
        
        public virtual bool IsMoving {
            get {
                return IsMovingProperty.Value;
            }
            set {
                IsMovingProperty.Value = value;
            }
        }
        
        public virtual bool Active {
            get {
                return ActiveProperty.Value;
            }
            set {
                ActiveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through DescirptorProperty. This value is not serialized, though the
        /// same type is the argument of ExecuteBS_SpawnPrepareMap.
        /// </summary>
        public virtual BallShoot_Spawnner Descirptor {
            get {
                return DescirptorProperty.Value;
            }
            set {
                DescirptorProperty.Value = value;
            }
        }
        
        public virtual BeizureCurvePath Path {
            get {
                return PathProperty.Value;
            }
            set {
                PathProperty.Value = value;
            }
        }
        
        public virtual bool Prepare {
            get {
                return PrepareProperty.Value;
            }
            set {
                PrepareProperty.Value = value;
            }
        }
        
        public virtual bool Busy {
            get {
                return BusyProperty.Value;
            }
            set {
                BusyProperty.Value = value;
            }
        }
        
        public virtual bool IsPlaying {
            get {
                return IsPlayingProperty.Value;
            }
            set {
                IsPlayingProperty.Value = value;
            }
        }
        
        public virtual float HoleOpeness {
            get {
                return HoleOpenessProperty.Value;
            }
            set {
                HoleOpenessProperty.Value = value;
            }
        }
        
        public virtual float SpinSpeed {
            get {
                return SpinSpeedProperty.Value;
            }
            set {
                SpinSpeedProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Bind is the only place in this class that creates the collection. Read fills the
        /// existing instance in place and does not replace it.
        /// </summary>
        public virtual ModelCollection<BallShoot_BallViewModel> Balls {
            get {
                return _Balls;
            }
            set {
                _Balls = value;
            }
        }
        
        public virtual ModelCollection<BallShoot_BallViewModel> CurrentBalls {
            get {
                return _CurrentBalls;
            }
            set {
                _CurrentBalls = value;
            }
        }
        
        /// <summary>
        /// Each signal field is assigned in Bind. The matching Execute method pushes commands into
        /// it, and FillCommands registers it by name.
        /// </summary>
        public virtual Signal<BS_StartSpawnCommand> BS_StartSpawn {
            get {
                return _BS_StartSpawn;
            }
            set {
                _BS_StartSpawn = value;
            }
        }
        
        public virtual Signal<BS_SpawnPrepareMapCommand> BS_SpawnPrepareMap {
            get {
                return _BS_SpawnPrepareMap;
            }
            set {
                _BS_SpawnPrepareMap = value;
            }
        }
        
        public virtual Signal<BS_SpawnerStopCommand> BS_SpawnerStop {
            get {
                return _BS_SpawnerStop;
            }
            set {
                _BS_SpawnerStop = value;
            }
        }
        
        public virtual Signal<BS_SpawnerFinalizeCommand> BS_SpawnerFinalize {
            get {
                return _BS_SpawnerFinalize;
            }
            set {
                _BS_SpawnerFinalize = value;
            }
        }
        
        public virtual Signal<BS_SpawnerMoveCommand> BS_SpawnerMove {
            get {
                return _BS_SpawnerMove;
            }
            set {
                _BS_SpawnerMove = value;
            }
        }
        
        public virtual Signal<BS_ShowIntouchCommand> BS_ShowIntouch {
            get {
                return _BS_ShowIntouch;
            }
            set {
                _BS_ShowIntouch = value;
            }
        }
        
        public virtual Signal<BS_SpawnerMovingBackCommand> BS_SpawnerMovingBack {
            get {
                return _BS_SpawnerMovingBack;
            }
            set {
                _BS_SpawnerMovingBack = value;
            }
        }
        
        public virtual Signal<BS_SpawnerCalBonusCommand> BS_SpawnerCalBonus {
            get {
                return _BS_SpawnerCalBonus;
            }
            set {
                _BS_SpawnerCalBonus = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first, then all eight signals, then the eleven wrappers and two
        /// collections. Each call builds new instances and overwrites every field, so any wrapper
        /// or collection fetched from an earlier call is no longer the one these properties use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Every signal gets this view model as its owner.
            this.BS_StartSpawn = new Signal<BS_StartSpawnCommand>(this);
            this.BS_SpawnPrepareMap = new Signal<BS_SpawnPrepareMapCommand>(this);
            this.BS_SpawnerStop = new Signal<BS_SpawnerStopCommand>(this);
            this.BS_SpawnerFinalize = new Signal<BS_SpawnerFinalizeCommand>(this);
            this.BS_SpawnerMove = new Signal<BS_SpawnerMoveCommand>(this);
            this.BS_ShowIntouch = new Signal<BS_ShowIntouchCommand>(this);
            this.BS_SpawnerMovingBack = new Signal<BS_SpawnerMovingBackCommand>(this);
            this.BS_SpawnerCalBonus = new Signal<BS_SpawnerCalBonusCommand>(this);
            // Each wrapper name string matches the key its value uses in Read and Write, for
            // example "Interval" here and in DeserializeFloat("Interval").
            this._LastBallProperty = new P<BallShoot_BallViewModel>(this, "LastBall");
            this._IntervalProperty = new P<float>(this, "Interval");
            this._IsMovingProperty = new P<bool>(this, "IsMoving");
            this._ActiveProperty = new P<bool>(this, "Active");
            this._DescirptorProperty = new P<BallShoot_Spawnner>(this, "Descirptor");
            this._PathProperty = new P<BeizureCurvePath>(this, "Path");
            this._PrepareProperty = new P<bool>(this, "Prepare");
            this._BusyProperty = new P<bool>(this, "Busy");
            this._IsPlayingProperty = new P<bool>(this, "IsPlaying");
            this._HoleOpenessProperty = new P<float>(this, "HoleOpeness");
            this._SpinSpeedProperty = new P<float>(this, "SpinSpeed");
            // The collection names "Balls" and "CurrentBalls" are also the array keys used in Read
            // and Write.
            this._Balls = new ModelCollection<BallShoot_BallViewModel>(this, "Balls");
            this._CurrentBalls = new ModelCollection<BallShoot_BallViewModel>(this, "CurrentBalls");
        }
        
        /// <summary>
        /// Each call builds a fresh BS_StartSpawnCommand and passes it to OnNext. The signal must
        /// exist first, so this works only after Bind.
        /// </summary>
        public virtual void ExecuteBS_StartSpawn() {
            this.BS_StartSpawn.OnNext(new BS_StartSpawnCommand());
        }
        
        /// <summary>
        /// The only command with a payload: the argument is copied into the command's Argument
        /// before it is sent. FillCommands records BallShoot_Spawnner as its parameter type to
        /// match.
        /// </summary>
        public virtual void ExecuteBS_SpawnPrepareMap(BallShoot_Spawnner argument) {
            this.BS_SpawnPrepareMap.OnNext(new BS_SpawnPrepareMapCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Like the other parameterless Execute methods, this sends a new command instance on every
        /// call, even when the previous one is identical.
        /// </summary>
        public virtual void ExecuteBS_SpawnerStop() {
            this.BS_SpawnerStop.OnNext(new BS_SpawnerStopCommand());
        }
        
        public virtual void ExecuteBS_SpawnerFinalize() {
            this.BS_SpawnerFinalize.OnNext(new BS_SpawnerFinalizeCommand());
        }
        
        public virtual void ExecuteBS_SpawnerMove() {
            this.BS_SpawnerMove.OnNext(new BS_SpawnerMoveCommand());
        }
        
        public virtual void ExecuteBS_ShowIntouch() {
            this.BS_ShowIntouch.OnNext(new BS_ShowIntouchCommand());
        }
        
        public virtual void ExecuteBS_SpawnerMovingBack() {
            this.BS_SpawnerMovingBack.OnNext(new BS_SpawnerMovingBackCommand());
        }
        
        public virtual void ExecuteBS_SpawnerCalBonus() {
            this.BS_SpawnerCalBonus.OnNext(new BS_SpawnerCalBonusCommand());
        }

        /// <summary>
        /// Reads fields in the same order and under the same keys that Write uses, after base.Read.
        /// Scalar values are always overwritten. LastBall, Balls and CurrentBalls change only when
        /// DeepSerialize is true. With a shallow stream, for example, Interval becomes the stored
        /// float while Balls keeps its current items.
        /// </summary>
        public override void Read(uFrame.Serialization.ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                // Under a deep stream, LastBall is replaced by whatever object the stream yields
                // for the "LastBall" key.
                this.LastBall = stream.DeserializeObject<BallShoot_BallViewModel>("LastBall");
            }
            this.Interval = stream.DeserializeFloat("Interval");
            this.IsMoving = stream.DeserializeBool("IsMoving");
            this.Active = stream.DeserializeBool("Active");
            this.Prepare = stream.DeserializeBool("Prepare");
            this.Busy = stream.DeserializeBool("Busy");
            this.IsPlaying = stream.DeserializeBool("IsPlaying");
            this.HoleOpeness = stream.DeserializeFloat("HoleOpeness");
            this.SpinSpeed = stream.DeserializeFloat("SpinSpeed");
            if (stream.DeepSerialize) {
                // Clearing first makes the collection end up holding exactly the stored array.
                // Without it, a second Read would append duplicates after the existing items.
                this.Balls.Clear();
                this.Balls.AddRange(stream.DeserializeObjectArray<BallShoot_BallViewModel>("Balls"));
            }
            if (stream.DeepSerialize) {
                // Works the same way as Balls but under its own DeepSerialize check and key, so
                // the two arrays are read independently.
                this.CurrentBalls.Clear();
                this.CurrentBalls.AddRange(stream.DeserializeObjectArray<BallShoot_BallViewModel>("CurrentBalls"));
            }
        }
        
        /// <summary>
        /// Mirrors Read key for key, after base.Write. The scalars are always written. The LastBall
        /// object and both collections are written only for a deep stream, which is the same
        /// condition under which Read restores them.
        /// </summary>
        public override void Write(uFrame.Serialization.ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("LastBall", this.LastBall);
            }
            stream.SerializeFloat("Interval", this.Interval);
            stream.SerializeBool("IsMoving", this.IsMoving);
            stream.SerializeBool("Active", this.Active);
            stream.SerializeBool("Prepare", this.Prepare);
            stream.SerializeBool("Busy", this.Busy);
            stream.SerializeBool("IsPlaying", this.IsPlaying);
            stream.SerializeFloat("HoleOpeness", this.HoleOpeness);
            stream.SerializeFloat("SpinSpeed", this.SpinSpeed);
            if (stream.DeepSerialize) {
                // Writes the current contents of Balls as an array under "Balls". Read puts them
                // back with Clear followed by AddRange.
                stream.SerializeArray<BallShoot_BallViewModel>("Balls", this.Balls);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<BallShoot_BallViewModel>("CurrentBalls", this.CurrentBalls);
            }
        }
        
        /// <summary>
        /// Registers each signal under its string name together with the type of its parameter.
        /// Parameterless commands use typeof(void), and BS_SpawnPrepareMap uses BallShoot_Spawnner.
        /// The signal properties are read at call time, so the list holds whatever instances Bind
        /// last created.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_StartSpawn", BS_StartSpawn) {
                        ParameterType = typeof(void)});
            // This is the only entry with a non-void ParameterType, matching the argument that
            // ExecuteBS_SpawnPrepareMap packs into its command.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnPrepareMap", BS_SpawnPrepareMap) {
                        ParameterType = typeof(BallShoot_Spawnner)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnerStop", BS_SpawnerStop) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnerFinalize", BS_SpawnerFinalize) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnerMove", BS_SpawnerMove) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_ShowIntouch", BS_ShowIntouch) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnerMovingBack", BS_SpawnerMovingBack) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_SpawnerCalBonus", BS_SpawnerCalBonus) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Passes the private wrapper fields, not the properties. The first flag is true only for
        /// LastBall, Balls and CurrentBalls, the members that hold ball view models. The second
        /// flag is true only for the two collections. The last two flags are false for all thirteen
        /// entries.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LastBallProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IntervalProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsMovingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DescirptorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PathProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PrepareProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_BusyProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsPlayingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_HoleOpenessProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_SpinSpeedProperty, false, false, false, false));
            // Balls and CurrentBalls are the only entries with both of the first two flags set.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Balls, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CurrentBalls, true, true, false, false));
        }
    }
}
