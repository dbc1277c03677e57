/*
 * Holds the state of a background view: a sprite list, three bool flags (Active, Display, Busy)
 * and two command signals, one with no payload and one carrying a bool. Bind must run before any
 * other member is used, because it is what creates the signals and the P property objects that
 * every wrapper property reads through. Read and Write persist only the three bools, under the
 * same key names in the same order, so the sprite list is never saved or restored. FillCommands
 * and FillProperties register the signals and backing fields with the uFrame MVVM base, so they
 * also depend on Bind having run.
 */
using System.Collections.Generic;
using MatchThree;
using UniRx;
using UniRx.Operators;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.Serialization;
using uFrame.MVVM;
using Invert.Core.GraphicDesigner;


namespace MatchThree {
    /// <summary>
    /// Carries all the state and wiring; the concrete BallShoot_BackgroundViewModel below only
    /// inherits it.
    /// </summary>
    public class BallShoot_BackgroundViewModelBase : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// Null until Bind assigns it, like every other backing field in this class.
        /// </summary>
        private P<System.Collections.Generic.List<UnityEngine.Sprite>> _SpritesProperty;
        
        private P<bool> _ActiveProperty;
        
        private P<bool> _DisplayProperty;
        
        private P<bool> _BusyProperty;
        
        private Signal<BS_BgMoveOutCommand> _BS_BgMoveOut;
        
        private Signal<BS_BgMoveInCommand> _BS_BgMoveIn;
        
        public BallShoot_BackgroundViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter swaps the whole P object, so anything subscribed to the previous instance
        /// keeps listening to that one and never sees values set on the new one.
        /// </summary>
        public virtual P<System.Collections.Generic.List<UnityEngine.Sprite>> SpritesProperty {
            get {
                return _SpritesProperty;
            }
            set {
                _SpritesProperty = value;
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
        
        public virtual P<bool> DisplayProperty {
            get {
                return _DisplayProperty;
            }
            set {
                _DisplayProperty = value;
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
        
        /// <summary>
        /// Reads through SpritesProperty, so a get or set before Bind throws
        /// NullReferenceException; the same holds for Active, Display and Busy.
        /// </summary>
        public virtual System.Collections.Generic.List<UnityEngine.Sprite> Sprites {
            get {
                return SpritesProperty.Value;
            }
            set {
                SpritesProperty.Value = value;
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
        
        public virtual bool Display {
            get {
                return DisplayProperty.Value;
            }
            set {
                DisplayProperty.Value = value;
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
        
        public virtual Signal<BS_BgMoveOutCommand> BS_BgMoveOut {
            get {
                return _BS_BgMoveOut;
            }
            set {
                _BS_BgMoveOut = value;
            }
        }
        
        public virtual Signal<BS_BgMoveInCommand> BS_BgMoveIn {
            get {
                return _BS_BgMoveIn;
            }
            set {
                _BS_BgMoveIn = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first, then the signals and properties are created, each passing this as
        /// owner; the name strings given to P match the keys Read and Write use for the bools.
        /// </summary>
        public override void Bind() {
            base.Bind();
            BS_BgMoveOut = new Signal<BS_BgMoveOutCommand>(this);
            BS_BgMoveIn = new Signal<BS_BgMoveInCommand>(this);
            _SpritesProperty = new P<System.Collections.Generic.List<UnityEngine.Sprite>>(this, "Sprites");
            _ActiveProperty = new P<bool>(this, "Active");
            _DisplayProperty = new P<bool>(this, "Display");
            _BusyProperty = new P<bool>(this, "Busy");
        }
        
        /// <summary>
        /// Publishes a fresh command with no payload to whatever is subscribed to BS_BgMoveOut.
        /// </summary>
        public virtual void ExecuteBS_BgMoveOut() {
            BS_BgMoveOut.OnNext(new BS_BgMoveOutCommand());
        }
        
        /// <summary>
        /// Wraps the bool in the command's Argument field before publishing it.
        /// </summary>
        public virtual void ExecuteBS_BgMoveIn(bool argument) {
            BS_BgMoveIn.OnNext(new BS_BgMoveInCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Restores only Active, Display and Busy; Sprites keeps whatever value it held before the
        /// call.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            Active = stream.DeserializeBool("Active");
            Display = stream.DeserializeBool("Display");
            Busy = stream.DeserializeBool("Busy");
        }
        
        /// <summary>
        /// Must use the same keys as Read, or a saved value would not be found again.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Active", Active);
            stream.SerializeBool("Display", Display);
            stream.SerializeBool("Busy", Busy);
        }
        
        /// <summary>
        /// Fill the commands collection of the view model.
        /// </summary>
        /// <param name="list">
        ///  The current commands collection.
        /// </param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) records that this command takes no argument, matching
            // ExecuteBS_BgMoveOut.
            list.Add(new ViewModelCommandInfo("BS_BgMoveOut", BS_BgMoveOut) {
                        ParameterType = typeof(void)});
            // typeof(bool) matches the argument ExecuteBS_BgMoveIn puts in the command.
            list.Add(new ViewModelCommandInfo("BS_BgMoveIn", BS_BgMoveIn) {
                        ParameterType = typeof(bool)});
        }
        
        /// <summary>
        /// Fill the properties collection of the view model.
        /// </summary>
        /// <param name="list">
        ///  The current properties collection.
        /// </param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Adds the backing fields directly rather than going through the wrapper properties,
            // so these entries hold whatever Bind assigned.
            list.Add(new ViewModelPropertyInfo(_SpritesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BusyProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing of its own; all behaviour comes from the base class.
    /// </summary>
    public class BallShoot_BackgroundViewModel : BallShoot_BackgroundViewModelBase {
        
        public BallShoot_BackgroundViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
