/*
 * Base view model for the gunner. It holds its state as observable property objects, its balls as
 * a model collection, and its commands as signals. Bind must run first, because every backing
 * field stays null until Bind creates it, and any accessor would throw before then. Read and Write
 * persist the same fields under the same keys and in the same order. Ball references and the Balls
 * collection are included only on deep serialization, and View is never written. FillCommands and
 * FillProperties expose the signals and properties to the MVVM layer by name.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel.Serialization.FlatBuffer;
using StableObject = uFrame.Kernel.StableObject;
using uFrame.Attributes;
using uFrame.Serialization;
using Invert.Data;


namespace MatchThree {
    public class BallShoot_GunnerViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Every P field wraps one value that observers can watch. These fields are all created in
        /// Bind, and the plain properties further down read and write their Value.
        /// </summary>
        private uFrame.MVVM.P<bool> _IsDraggingProperty;
        
        private uFrame.MVVM.P<bool> _IsPlayingProperty;
        
        /// <summary>
        /// The four ball slots hold references to ball view models in Balls or elsewhere. They are
        /// serialized only when the stream is deep.
        /// </summary>
        private uFrame.MVVM.P<BallShoot_BallViewModel> _CurrentBallProperty;
        
        private uFrame.MVVM.P<BallShoot_BallViewModel> _NextBallProperty;
        
        private uFrame.MVVM.P<BallShoot_BallViewModel> _HintBallProperty;
        
        private uFrame.MVVM.P<BallShoot_BallViewModel> _FiringBallProperty;
        
        /// <summary>
        /// View is bound and reported in FillProperties, but Read and Write never touch it.
        /// </summary>
        private uFrame.MVVM.P<uFrame.MVVM.ViewBase> _ViewProperty;
        
        private uFrame.MVVM.P<bool> _InstructionProperty;
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<bool> _DisplayProperty;
        
        /// <summary>
        /// The collection of every ball this gunner has created. Active and inactive balls both
        /// stay here for reuse.
        /// </summary>
        private uFrame.MVVM.ModelCollection<BallShoot_BallViewModel> _Balls;
        
        /// <summary>
        /// One signal per command. Each Execute method below pushes a new command object through
        /// its signal.
        /// </summary>
        private uFrame.MVVM.Signal<BS_FireCommand> _BS_Fire;
        
        private uFrame.MVVM.Signal<BS_GunnerStartCommand> _BS_GunnerStart;
        
        private uFrame.MVVM.Signal<BS_TurnOffCommand> _BS_TurnOff;
        
        private uFrame.MVVM.Signal<BG_GunnerResetCommand> _BG_GunnerReset;
        
        private uFrame.MVVM.Signal<BG_GunnerLoadBallCommand> _BG_GunnerLoadBall;
        
        public BallShoot_GunnerViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Assigning an ...Property replaces the whole observable object, not its value.
        /// Subscribers of the old object are not moved to the new one.
        /// </summary>
        public virtual uFrame.MVVM.P<bool> IsDraggingProperty {
            get {
                return this._IsDraggingProperty;
            }
            set {
                this._IsDraggingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsPlayingProperty {
            get {
                return this._IsPlayingProperty;
            }
            set {
                this._IsPlayingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<BallShoot_BallViewModel> CurrentBallProperty {
            get {
                return this._CurrentBallProperty;
            }
            set {
                this._CurrentBallProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<BallShoot_BallViewModel> NextBallProperty {
            get {
                return this._NextBallProperty;
            }
            set {
                this._NextBallProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<BallShoot_BallViewModel> HintBallProperty {
            get {
                return this._HintBallProperty;
            }
            set {
                this._HintBallProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<BallShoot_BallViewModel> FiringBallProperty {
            get {
                return this._FiringBallProperty;
            }
            set {
                this._FiringBallProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<uFrame.MVVM.ViewBase> ViewProperty {
            get {
                return this._ViewProperty;
            }
            set {
                this._ViewProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> InstructionProperty {
            get {
                return this._InstructionProperty;
            }
            set {
                this._InstructionProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> ActiveProperty {
            get {
                return this._ActiveProperty;
            }
            set {
                this._ActiveProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> DisplayProperty {
            get {
                return this._DisplayProperty;
            }
            set {
                this._DisplayProperty = value;
            }
        }
        
        /// <summary>
        /// Plain wrappers over each P object's Value. Reading or writing one before Bind runs
        /// dereferences a null field.
        /// </summary>
        public virtual bool IsDragging {
            get {
                return this.IsDraggingProperty.Value;
            }
            set {
                this.IsDraggingProperty.Value = value;
            }
        }
        
        public virtual bool IsPlaying {
            get {
                return this.IsPlayingProperty.Value;
            }
            set {
                this.IsPlayingProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The ball slot wrappers get and set view model references directly. Null is a valid value
        /// for an empty slot.
        /// </summary>
        public virtual BallShoot_BallViewModel CurrentBall {
            get {
                return this.CurrentBallProperty.Value;
            }
            set {
                this.CurrentBallProperty.Value = value;
            }
        }
        
        public virtual BallShoot_BallViewModel NextBall {
            get {
                return this.NextBallProperty.Value;
            }
            set {
                this.NextBallProperty.Value = value;
            }
        }
        
        public virtual BallShoot_BallViewModel HintBall {
            get {
                return this.HintBallProperty.Value;
            }
            set {
                this.HintBallProperty.Value = value;
            }
        }
        
        public virtual BallShoot_BallViewModel FiringBall {
            get {
                return this.FiringBallProperty.Value;
            }
            set {
                this.FiringBallProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewBase View {
            get {
                return this.ViewProperty.Value;
            }
            set {
                this.ViewProperty.Value = value;
            }
        }
        
        public virtual bool Instruction {
            get {
                return this.InstructionProperty.Value;
            }
            set {
                this.InstructionProperty.Value = value;
            }
        }
        
        public virtual bool Active {
            get {
                return this.ActiveProperty.Value;
            }
            set {
                this.ActiveProperty.Value = value;
            }
        }
        
        public virtual bool Display {
            get {
                return this.DisplayProperty.Value;
            }
            set {
                this.DisplayProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The Balls setter swaps the collection object itself. Read refills the existing one with
        /// Clear and AddRange.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<BallShoot_BallViewModel> Balls {
            get {
                return this._Balls;
            }
            set {
                this._Balls = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BS_FireCommand> BS_Fire {
            get {
                return this._BS_Fire;
            }
            set {
                this._BS_Fire = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BS_GunnerStartCommand> BS_GunnerStart {
            get {
                return this._BS_GunnerStart;
            }
            set {
                this._BS_GunnerStart = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BS_TurnOffCommand> BS_TurnOff {
            get {
                return this._BS_TurnOff;
            }
            set {
                this._BS_TurnOff = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BG_GunnerResetCommand> BG_GunnerReset {
            get {
                return this._BG_GunnerReset;
            }
            set {
                this._BG_GunnerReset = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BG_GunnerLoadBallCommand> BG_GunnerLoadBall {
            get {
                return this._BG_GunnerLoadBall;
            }
            set {
                this._BG_GunnerLoadBall = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs first, then each signal, property and collection is created with this
        /// view model as owner. The string passed to each P is the name used to register it.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The signals are created before the properties. Nothing here reads one while creating
            // another, so this order is free to change.
            BS_Fire = new uFrame.MVVM.Signal<BS_FireCommand>(this);
            BS_GunnerStart = new uFrame.MVVM.Signal<BS_GunnerStartCommand>(this);
            BS_TurnOff = new uFrame.MVVM.Signal<BS_TurnOffCommand>(this);
            BG_GunnerReset = new uFrame.MVVM.Signal<BG_GunnerResetCommand>(this);
            BG_GunnerLoadBall = new uFrame.MVVM.Signal<BG_GunnerLoadBallCommand>(this);
            this._IsDraggingProperty = new uFrame.MVVM.P<bool>(this, "IsDragging");;
            this._IsPlayingProperty = new uFrame.MVVM.P<bool>(this, "IsPlaying");;
            this._CurrentBallProperty = new uFrame.MVVM.P<BallShoot_BallViewModel>(this, "CurrentBall");;
            this._NextBallProperty = new uFrame.MVVM.P<BallShoot_BallViewModel>(this, "NextBall");;
            this._HintBallProperty = new uFrame.MVVM.P<BallShoot_BallViewModel>(this, "HintBall");;
            this._FiringBallProperty = new uFrame.MVVM.P<BallShoot_BallViewModel>(this, "FiringBall");;
            this._ViewProperty = new uFrame.MVVM.P<uFrame.MVVM.ViewBase>(this, "View");;
            this._InstructionProperty = new uFrame.MVVM.P<bool>(this, "Instruction");;
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");;
            this._DisplayProperty = new uFrame.MVVM.P<bool>(this, "Display");;
            // This collection is created last. Read and FillProperties both expect it to exist.
            this._Balls = new uFrame.MVVM.ModelCollection<BallShoot_BallViewModel>(this, "Balls");
        }
        
        /// <summary>
        /// Each call sends a fresh command instance. No argument is passed, which matches the void
        /// parameter type registered in FillCommands.
        /// </summary>
        public virtual void ExecuteBS_Fire() {
            BS_Fire.OnNext(new BS_FireCommand());
        }
        
        public virtual void ExecuteBS_GunnerStart() {
            BS_GunnerStart.OnNext(new BS_GunnerStartCommand());
        }
        
        public virtual void ExecuteBS_TurnOff() {
            BS_TurnOff.OnNext(new BS_TurnOffCommand());
        }
        
        public virtual void ExecuteBG_GunnerReset() {
            BG_GunnerReset.OnNext(new BG_GunnerResetCommand());
        }
        
        public virtual void ExecuteBG_GunnerLoadBall() {
            BG_GunnerLoadBall.OnNext(new BG_GunnerLoadBallCommand());
        }
        
        /// <summary>
        /// The keys and order mirror Write, so a stream written by Write reads back field for
        /// field. The base state is read first, as Write also writes it first.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            IsDragging = stream.DeserializeBool("IsDragging");
            IsPlaying = stream.DeserializeBool("IsPlaying");
            // The DeepSerialize test is repeated for each reference, so a shallow stream leaves
            // all four ball slots untouched.
            if ((stream.DeepSerialize == true)) {
                CurrentBall = stream.DeserializeObject<BallShoot_BallViewModel>("CurrentBall");
            }
            if ((stream.DeepSerialize == true)) {
                NextBall = stream.DeserializeObject<BallShoot_BallViewModel>("NextBall");
            }
            if ((stream.DeepSerialize == true)) {
                HintBall = stream.DeserializeObject<BallShoot_BallViewModel>("HintBall");
            }
            if ((stream.DeepSerialize == true)) {
                FiringBall = stream.DeserializeObject<BallShoot_BallViewModel>("FiringBall");
            }
            // The boolean flags are read whatever the stream depth.
            Instruction = stream.DeserializeBool("Instruction");
            Active = stream.DeserializeBool("Active");
            Display = stream.DeserializeBool("Display");
            // Clearing first makes the collection equal to the stored array instead of appending
            // to old contents.
            if ((stream.DeepSerialize == true)) {
                Balls.Clear();
                Balls.AddRange(stream.DeserializeObjectArray<BallShoot_BallViewModel>("Balls"));
            }
        }
        
        /// <summary>
        /// Mirrors Read: the base state comes first, then the booleans and, on deep streams only,
        /// the ball references and the Balls array.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsDragging", IsDragging);
            stream.SerializeBool("IsPlaying", IsPlaying);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("CurrentBall", CurrentBall);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("NextBall", NextBall);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("HintBall", HintBall);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("FiringBall", FiringBall);
            }
            stream.SerializeBool("Instruction", Instruction);
            stream.SerializeBool("Active", Active);
            stream.SerializeBool("Display", Display);
            // Balls is written as an array under the key that Read's DeserializeObjectArray
            // expects.
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray<BallShoot_BallViewModel>("Balls", Balls);
            }
        }
        
        /// <summary>
        /// Registers each signal under its command name so the MVVM layer can find it by string.
        /// Each takes no parameter.
        /// </summary>
        protected override void FillCommands(List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("BS_Fire", BS_Fire){ ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BS_GunnerStart", BS_GunnerStart){ ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BS_TurnOff", BS_TurnOff){ ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BG_GunnerReset", BG_GunnerReset){ ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BG_GunnerLoadBall", BG_GunnerLoadBall){ ParameterType = typeof(void) });
        }
        
        /// <summary>
        /// Registers every backing observable with four flags. The call order matches the field
        /// order.
        /// </summary>
        protected override void FillProperties(List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsDraggingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPlayingProperty, false, false, false, false));
            // The second flag is set for the four ball references and for Balls, the same members
            // that Read and Write handle only on deep streams.
            list.Add(new ViewModelPropertyInfo(this._CurrentBallProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextBallProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HintBallProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FiringBallProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._InstructionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DisplayProperty, false, false, false, false));
            // Only Balls also sets the third flag, which marks it as the one collection member.
            list.Add(new ViewModelPropertyInfo(this._Balls, true, true, false, false));
        }
    }
}
