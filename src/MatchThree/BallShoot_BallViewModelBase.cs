/*
 * Defines the base view model for a ball in the MatchThree namespace. It holds sixteen observable
 * values, such as path, color, movement and collision flags, line index, special kind and parent
 * collection, plus thirteen command signals. Bind creates every signal and observable; until then
 * the backing fields are null, so the plain accessors and Execute methods throw. Each Execute
 * method wraps its argument in a new command object and pushes it through the matching signal to
 * whatever subscribed. Read and Write move thirteen of the values through an ISerializerStream
 * under string keys, and FillCommands and FillProperties describe the signals and observables to
 * the uFrame base class.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.ECS;




namespace MatchThree 
{
    /// <summary>
    /// Every value is held twice: a P&lt;T&gt; object in a private field, and a plain property that
    /// reads or writes that object's Value. Code that needs the observable can take the P&lt;T&gt;,
    /// while other code uses the plain value.
    /// </summary>
    public class BallShoot_BallViewModelBase : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// All P&lt;T&gt; backing fields stay null until Bind assigns them; neither the field
        /// declarations nor this class's constructor create them.
        /// </summary>
        private uFrame.MVVM.P<BeizureCurvePath> _PathProperty;
        
        private uFrame.MVVM.P<bool> _IsMovingProperty;
        
        private uFrame.MVVM.P<float> _IntervalProperty;
        
        private uFrame.MVVM.P<int> _ColorProperty;
        
        private uFrame.MVVM.P<bool> _IsCollidingProperty;
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<bool> _IsBulletProperty;
        
        /// <summary>
        /// Holds a ViewBase reference. Like Path and Parent, it is not read or written by the
        /// serialization methods.
        /// </summary>
        private uFrame.MVVM.P<uFrame.MVVM.ViewBase> _ViewProperty;
        
        private uFrame.MVVM.P<int> _IndexInLineProperty;
        
        private uFrame.MVVM.P<bool> _TestProperty;
        
        private uFrame.MVVM.P<bool> _DisplayProperty;
        
        private uFrame.MVVM.P<BallSpecial> _SpecialProperty;
        
        /// <summary>
        /// Parent holds a whole collection of BallShoot_BallViewModel instances rather than a
        /// single view model. It is one of the three values left out of Read and Write, with Path
        /// and View.
        /// </summary>
        private uFrame.MVVM.P<uFrame.MVVM.ModelCollection<BallShoot_BallViewModel>> _ParentProperty;
        
        private uFrame.MVVM.P<bool> _DebugProperty;
        
        private uFrame.MVVM.P<int> _IntouchIndexProperty;
        
        private uFrame.MVVM.P<float> _SpinSpeedProperty;
        
        /// <summary>
        /// Signal backing fields are also null until Bind runs. Each carries one command type,
        /// whose Argument comes from the matching Execute method when the command has one.
        /// </summary>
        private uFrame.MVVM.Signal<BS_CollideCommand> _BS_Collide;

		private uFrame.MVVM.Signal<BS_BallSpawnCommand> _BS_BallSpawn;

		private uFrame.MVVM.Signal<BS_BurstCommand> _BS_Burst;

		private uFrame.MVVM.Signal<BS_MoveForwardCommand> _BS_MoveForward;

		private uFrame.MVVM.Signal<BS_MoveBackwardCommand> _BS_MoveBackward;

		private uFrame.MVVM.Signal<BS_PullBackwardCommand> _BS_PullBackward;

		private uFrame.MVVM.Signal<BS_ComboCommand> _BS_Combo;

		private uFrame.MVVM.Signal<BS_BlinkCommand> _BS_Blink;

		private uFrame.MVVM.Signal<BS_MoveFowardToCommand> _BS_MoveFowardTo;

		private uFrame.MVVM.Signal<BS_MoveFowardOnlyCommand> _BS_MoveFowardOnly;

		private uFrame.MVVM.Signal<BS_BecomeSpecialCommand> _BS_BecomeSpecial;

		private uFrame.MVVM.Signal<BS_TestBombHitCommand> _BS_TestBombHit;

		private uFrame.MVVM.Signal<BS_TestBombExplodeCommand> _BS_TestBombExplode;
        
        /// <summary>
        /// Only hands the event aggregator to the ViewModel base constructor; this class's own
        /// observables and signals come from Bind.
        /// </summary>
        public BallShoot_BallViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Setters on the *Property members swap the whole P&lt;T&gt; object rather than its value.
        /// The plain property further down then reads and writes through whichever object is
        /// current.
        /// </summary>
        public virtual uFrame.MVVM.P<BeizureCurvePath> PathProperty {
            get {
                return this._PathProperty;
            }
            set {
                this._PathProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsMovingProperty {
            get {
                return this._IsMovingProperty;
            }
            set {
                this._IsMovingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<float> IntervalProperty {
            get {
                return this._IntervalProperty;
            }
            set {
                this._IntervalProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> ColorProperty {
            get {
                return this._ColorProperty;
            }
            set {
                this._ColorProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsCollidingProperty {
            get {
                return this._IsCollidingProperty;
            }
            set {
                this._IsCollidingProperty = value;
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
        
        public virtual uFrame.MVVM.P<bool> IsBulletProperty {
            get {
                return this._IsBulletProperty;
            }
            set {
                this._IsBulletProperty = value;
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
        
        public virtual uFrame.MVVM.P<int> IndexInLineProperty {
            get {
                return this._IndexInLineProperty;
            }
            set {
                this._IndexInLineProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> TestProperty {
            get {
                return this._TestProperty;
            }
            set {
                this._TestProperty = value;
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
        
        public virtual uFrame.MVVM.P<BallSpecial> SpecialProperty {
            get {
                return this._SpecialProperty;
            }
            set {
                this._SpecialProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<uFrame.MVVM.ModelCollection<BallShoot_BallViewModel>> ParentProperty {
            get {
                return this._ParentProperty;
            }
            set {
                this._ParentProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> DebugProperty {
            get {
                return this._DebugProperty;
            }
            set {
                this._DebugProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> IntouchIndexProperty {
            get {
                return this._IntouchIndexProperty;
            }
            set {
                this._IntouchIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<float> SpinSpeedProperty {
            get {
                return this._SpinSpeedProperty;
            }
            set {
                this._SpinSpeedProperty = value;
            }
        }
		
        /// <summary>
        /// Plain accessors like this one dereference the P&lt;T&gt; field. They throw
        /// NullReferenceException if used before Bind, or after a *Property setter has stored null.
        /// </summary>
        public virtual BeizureCurvePath Path { 
            get {
                return this.PathProperty.Value;
            }
            set {
                this.PathProperty.Value = value;
            }
        }

		public virtual bool IsMoving { 
			get {
				return this.IsMovingProperty.Value;
			}
			set {
				this.IsMovingProperty.Value = value;
			}
		}

		public virtual float Interval { 
			get {
				return this.IntervalProperty.Value;
			}
			set {
				this.IntervalProperty.Value = value;
			}
		}

		public virtual int Color { 
			get {
				return this.ColorProperty.Value;
			}
			set {
				this.ColorProperty.Value = value;
			}
		}

		public virtual bool IsColliding { 
			get {
				return this.IsCollidingProperty.Value;
			}
			set {
				this.IsCollidingProperty.Value = value;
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

		public virtual bool IsBullet { 
			get {
				return this.IsBulletProperty.Value;
			}
			set {
				this.IsBulletProperty.Value = value;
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

		public virtual int IndexInLine { 
			get {
				return this.IndexInLineProperty.Value;
			}
			set {
				this.IndexInLineProperty.Value = value;
			}
		}

		public virtual bool Test { 
			get {
				return this.TestProperty.Value;
			}
			set {
				this.TestProperty.Value = value;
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

		public virtual BallSpecial Special { 
			get {
				return this.SpecialProperty.Value;
			}
			set {
				this.SpecialProperty.Value = value;
			}
		}

		public virtual uFrame.MVVM.ModelCollection<BallShoot_BallViewModel> Parent { 
			get {
				return this.ParentProperty.Value;
			}
			set {
				this.ParentProperty.Value = value;
			}
		}

		public virtual bool Debug { 
			get {
				return this.DebugProperty.Value;
			}
			set {
				this.DebugProperty.Value = value;
			}
		}

		public virtual int IntouchIndex { 
			get {
				return this.IntouchIndexProperty.Value;
			}
			set {
				this.IntouchIndexProperty.Value = value;
			}
		}

		public virtual float SpinSpeed { 
			get {
				return this.SpinSpeedProperty.Value;
			}
			set {
				this.SpinSpeedProperty.Value = value;
			}
		}

		/// <summary>
		/// Signal accessors return the stored Signal as is. A setter here replaces the channel that
		/// the matching Execute method publishes to.
		/// </summary>
		public virtual uFrame.MVVM.Signal<BS_CollideCommand> BS_Collide { 
			get {
				return this._BS_Collide;
			}
			set {
				this._BS_Collide = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_BallSpawnCommand> BS_BallSpawn { 
			get {
				return this._BS_BallSpawn;
			}
			set {
				this._BS_BallSpawn = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_BurstCommand> BS_Burst { 
			get {
				return this._BS_Burst;
			}
			set {
				this._BS_Burst = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_MoveForwardCommand> BS_MoveForward { 
			get {
				return this._BS_MoveForward;
			}
			set {
				this._BS_MoveForward = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_MoveBackwardCommand> BS_MoveBackward { 
			get {
				return this._BS_MoveBackward;
			}
			set {
				this._BS_MoveBackward = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_PullBackwardCommand> BS_PullBackward { 
			get {
				return this._BS_PullBackward;
			}
			set {
				this._BS_PullBackward = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_ComboCommand> BS_Combo { 
			get {
				return this._BS_Combo;
			}
			set {
				this._BS_Combo = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_BlinkCommand> BS_Blink { 
			get {
				return this._BS_Blink;
			}
			set {
				this._BS_Blink = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_MoveFowardToCommand> BS_MoveFowardTo { 
			get {
				return this._BS_MoveFowardTo;
			}
			set {
				this._BS_MoveFowardTo = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_MoveFowardOnlyCommand> BS_MoveFowardOnly { 
			get {
				return this._BS_MoveFowardOnly;
			}
			set {
				this._BS_MoveFowardOnly = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_BecomeSpecialCommand> BS_BecomeSpecial { 
			get {
				return this._BS_BecomeSpecial;
			}
			set {
				this._BS_BecomeSpecial = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_TestBombHitCommand> BS_TestBombHit { 
			get {
				return this._BS_TestBombHit;
			}
			set {
				this._BS_TestBombHit = value;
			}
		}

		public virtual uFrame.MVVM.Signal<BS_TestBombExplodeCommand> BS_TestBombExplode { 
			get {
				return this._BS_TestBombExplode;
			}
			set {
				this._BS_TestBombExplode = value;
			}
		}
        
        /// <summary>
        /// Creates all thirteen signals and then all sixteen observables, each tied to this view
        /// model. Calling it again replaces every field with a fresh object, so values held by the
        /// earlier objects are no longer reachable through this view model.
        /// </summary>
        public override void Bind() {
            // The base binding runs first, so whatever the ViewModel base class sets up exists
            // before this class adds its own members.
            base.Bind();
            this.BS_Collide = new uFrame.MVVM.Signal<BS_CollideCommand>(this);
			this.BS_BallSpawn = new uFrame.MVVM.Signal<BS_BallSpawnCommand>(this);
			this.BS_Burst = new uFrame.MVVM.Signal<BS_BurstCommand>(this);
			this.BS_MoveForward = new uFrame.MVVM.Signal<BS_MoveForwardCommand>(this);
			this.BS_MoveBackward = new uFrame.MVVM.Signal<BS_MoveBackwardCommand>(this);
			this.BS_PullBackward = new uFrame.MVVM.Signal<BS_PullBackwardCommand>(this);
			this.BS_Combo = new uFrame.MVVM.Signal<BS_ComboCommand>(this);
			this.BS_Blink = new uFrame.MVVM.Signal<BS_BlinkCommand>(this);
			this.BS_MoveFowardTo = new uFrame.MVVM.Signal<BS_MoveFowardToCommand>(this);
			this.BS_MoveFowardOnly = new uFrame.MVVM.Signal<BS_MoveFowardOnlyCommand>(this);
			this.BS_BecomeSpecial = new uFrame.MVVM.Signal<BS_BecomeSpecialCommand>(this);
			this.BS_TestBombHit = new uFrame.MVVM.Signal<BS_TestBombHitCommand>(this);
			this.BS_TestBombExplode = new uFrame.MVVM.Signal<BS_TestBombExplodeCommand>(this);
            // The names given to each P<T> here and the keys used in Read and Write are separate
            // string literals that currently agree. Changing one does not change the others.
            this._PathProperty = new uFrame.MVVM.P<BeizureCurvePath>(this, "Path");
            this._IsMovingProperty = new uFrame.MVVM.P<bool>(this, "IsMoving");
            this._IntervalProperty = new uFrame.MVVM.P<float>(this, "Interval");
            this._ColorProperty = new uFrame.MVVM.P<int>(this, "Color");
            this._IsCollidingProperty = new uFrame.MVVM.P<bool>(this, "IsColliding");
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._IsBulletProperty = new uFrame.MVVM.P<bool>(this, "IsBullet");
            this._ViewProperty = new uFrame.MVVM.P<uFrame.MVVM.ViewBase>(this, "View");
            this._IndexInLineProperty = new uFrame.MVVM.P<int>(this, "IndexInLine");
            this._TestProperty = new uFrame.MVVM.P<bool>(this, "Test");
            this._DisplayProperty = new uFrame.MVVM.P<bool>(this, "Display");
            this._SpecialProperty = new uFrame.MVVM.P<BallSpecial>(this, "Special");
            this._ParentProperty = new uFrame.MVVM.P<uFrame.MVVM.ModelCollection<BallShoot_BallViewModel>>(this, "Parent");
            this._DebugProperty = new uFrame.MVVM.P<bool>(this, "Debug");
            this._IntouchIndexProperty = new uFrame.MVVM.P<int>(this, "IntouchIndex");
            this._SpinSpeedProperty = new uFrame.MVVM.P<float>(this, "SpinSpeed");
        }
        
        /// <summary>
        /// Builds a fresh command, sets its Argument and publishes it with OnNext. It throws if
        /// Bind has not yet created the signal.
        /// </summary>
        public virtual void ExecuteBS_Collide(BallShoot_BallViewModel argument) {
			this.BS_Collide.OnNext(new BS_CollideCommand() {
				Argument = argument,
			});
        }
        
        /// <summary>
        /// Parameterless commands still send a new, empty command instance on every call.
        /// </summary>
        public virtual void ExecuteBS_BallSpawn() {
			this.BS_BallSpawn.OnNext(new BS_BallSpawnCommand() {
				
			});
        }
        
        public virtual void ExecuteBS_Burst() {
			this.BS_Burst.OnNext(new BS_BurstCommand() {
				
			});
        }
        
        /// <summary>
        /// The float goes into the command unchanged, with no range or sign check. A negative or
        /// zero value reaches subscribers exactly as given.
        /// </summary>
        public virtual void ExecuteBS_MoveForward(float argument) {
			this.BS_MoveForward.OnNext(new BS_MoveForwardCommand() {
				Argument = argument,
			});
        }
        
        public virtual void ExecuteBS_MoveBackward(float argument) {
			this.BS_MoveBackward.OnNext(new BS_MoveBackwardCommand() {
				Argument = argument,
			});
        }
        
        public virtual void ExecuteBS_PullBackward(float argument) {
			this.BS_PullBackward.OnNext(new BS_PullBackwardCommand() {
				Argument = argument,
			});
        }
        
        /// <summary>
        /// The int is passed through untouched; any bounds on it are left to whatever handles the
        /// command.
        /// </summary>
        public virtual void ExecuteBS_Combo(int argument) {
			this.BS_Combo.OnNext(new BS_ComboCommand() {
				Argument = argument,
			});
        }
        
        public virtual void ExecuteBS_Blink() {
			this.BS_Blink.OnNext(new BS_BlinkCommand() {
				
			});
        }
        
        public virtual void ExecuteBS_MoveFowardTo(float argument) {
			this.BS_MoveFowardTo.OnNext(new BS_MoveFowardToCommand() {
				Argument = argument,
			});
        }
        
        public virtual void ExecuteBS_MoveFowardOnly(float argument) {
			this.BS_MoveFowardOnly.OnNext(new BS_MoveFowardOnlyCommand() {
				Argument = argument,
			});
        }
        
        /// <summary>
        /// Only sends the requested BallSpecial inside the command; Special itself keeps its
        /// current value unless a subscriber sets it.
        /// </summary>
        public virtual void ExecuteBS_BecomeSpecial(BallSpecial argument) {
			this.BS_BecomeSpecial.OnNext(new BS_BecomeSpecialCommand() {
				Argument = argument,
			});
        }
        
        public virtual void ExecuteBS_TestBombHit() {
			this.BS_TestBombHit.OnNext(new BS_TestBombHitCommand() {
				
			});
        }
        
        public virtual void ExecuteBS_TestBombExplode() {
			this.BS_TestBombExplode.OnNext(new BS_TestBombExplodeCommand() {
				
			});
        }
        
        /// <summary>
        /// Restores thirteen values by key after the base class reads its own data. Path, View and
        /// Parent are not read, so they keep whatever they held before.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
			// Each assignment goes through a plain accessor, so Read needs Bind to have run first.
			// The keys here must match the ones Write uses, or values come back under the wrong
			// names.
			this.IsMoving = stream.DeserializeBool("IsMoving");
			this.Interval = stream.DeserializeFloat("Interval");
			this.Color = stream.DeserializeInt("Color");
			this.IsColliding = stream.DeserializeBool("IsColliding");
			this.Active = stream.DeserializeBool("Active");
			this.IsBullet = stream.DeserializeBool("IsBullet");
			this.IndexInLine = stream.DeserializeInt("IndexInLine");
			this.Test = stream.DeserializeBool("Test");
			this.Display = stream.DeserializeBool("Display");
			// Special is stored as an int and cast back with no range check. An int that matches
			// no BallSpecial member still becomes a BallSpecial value.
			this.Special = ((MatchThree.BallSpecial)(stream.DeserializeInt("Special")));
			this.Debug = stream.DeserializeBool("Debug");
			this.IntouchIndex = stream.DeserializeInt("IntouchIndex");
			this.SpinSpeed = stream.DeserializeFloat("SpinSpeed");
        }
        
        /// <summary>
        /// Mirrors Read: the base data goes first, then the same thirteen values under the same
        /// keys. Path, View and Parent are never written.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
			stream.SerializeBool("IsMoving", this.IsMoving);
			stream.SerializeFloat("Interval", this.Interval);
			stream.SerializeInt("Color", this.Color);
			stream.SerializeBool("IsColliding", this.IsColliding);
			stream.SerializeBool("Active", this.Active);
			stream.SerializeBool("IsBullet", this.IsBullet);
			stream.SerializeInt("IndexInLine", this.IndexInLine);
			stream.SerializeBool("Test", this.Test);
			stream.SerializeBool("Display", this.Display);
			// The enum is saved as its underlying int; for example, a member whose value is 2 is
			// written as 2. Renumbering or reordering BallSpecial members therefore changes what
			// existing saved data decodes to.
			stream.SerializeInt("Special", ((int)(this.Special)));
			stream.SerializeBool("Debug", this.Debug);
			stream.SerializeInt("IntouchIndex", this.IntouchIndex);
			stream.SerializeFloat("SpinSpeed", this.SpinSpeed);
        }
        
        /// <summary>
        /// Adds one entry per signal, in the same order Bind creates them. Each entry pairs a
        /// string name with the type of the command's Argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			// ParameterType mirrors the argument of ExecuteBS_Collide, so changing a command's
			// argument type means updating both places.
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_Collide", this.BS_Collide) {
				ParameterType = typeof(BallShoot_BallViewModel),
			});
			// typeof(void) marks the five commands whose Execute method takes no argument:
			// BS_BallSpawn, BS_Burst, BS_Blink, BS_TestBombHit and BS_TestBombExplode.
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_BallSpawn", this.BS_BallSpawn) {
				ParameterType = typeof(void),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_Burst", this.BS_Burst) {
				ParameterType = typeof(void),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_MoveForward", this.BS_MoveForward) {
				ParameterType = typeof(float),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_MoveBackward", this.BS_MoveBackward) {
				ParameterType = typeof(float),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_PullBackward", this.BS_PullBackward) {
				ParameterType = typeof(float),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_Combo", this.BS_Combo) {
				ParameterType = typeof(int),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_Blink", this.BS_Blink) {
				ParameterType = typeof(void),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_MoveFowardTo", this.BS_MoveFowardTo) {
				ParameterType = typeof(float),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_MoveFowardOnly", this.BS_MoveFowardOnly) {
				ParameterType = typeof(float),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_BecomeSpecial", this.BS_BecomeSpecial) {
				ParameterType = typeof(BallSpecial),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_TestBombHit", this.BS_TestBombHit) {
				ParameterType = typeof(void),
			});
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("BS_TestBombExplode", this.BS_TestBombExplode) {
				ParameterType = typeof(void),
			});
        }
        
        /// <summary>
        /// Lists every observable in the same order Bind creates them, each with four boolean flags
        /// passed to ViewModelPropertyInfo.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PathProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsMovingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IntervalProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ColorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsCollidingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsBulletProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IndexInLineProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._TestProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DisplayProperty, false, false, false, false));
            // Special is the only entry whose third flag is true. It is also the only value
            // converted to and from int in Read and Write.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SpecialProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ParentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DebugProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IntouchIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SpinSpeedProperty, false, false, false, false));
        }
    }
}
