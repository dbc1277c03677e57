/*
 * Holds one level slot's active flag, level id, star count, score, award and state, plus two
 * command signals, all created in Bind. The plain properties read and write through the holder
 * fields, and the Execute methods push through the signals, so each of these needs Bind to have
 * run first or it dereferences null. Read and Write copy all six values under fixed string keys
 * and store the state enum as its integer value. FillCommands and FillProperties register the
 * signals and holders with the base class.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;
    using System.Collections.Generic;

    public class LevelSlotViewModelBase : uFrame.MVVM.ViewModel
    {

        private uFrame.MVVM.P<bool> _ActiveProperty;

        private uFrame.MVVM.P<int> _LevelIdProperty;

        private uFrame.MVVM.P<int> _nStarProperty;

        private uFrame.MVVM.P<int> _ScoreProperty;

        private uFrame.MVVM.P<int> _AwardProperty;

        private uFrame.MVVM.P<LevelSlotState> _StateProperty;

        private uFrame.MVVM.Signal<UpdateLevelSlotViewCommand> _UpdateLevelSlotView;

        private uFrame.MVVM.Signal<LevelSelectCommand> _LevelSelect;

        public LevelSlotViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<bool> ActiveProperty
        {
            get
            {
                return this._ActiveProperty;
            }
            set
            {
                this._ActiveProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> LevelIdProperty
        {
            get
            {
                return this._LevelIdProperty;
            }
            set
            {
                this._LevelIdProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> nStarProperty
        {
            get
            {
                return this._nStarProperty;
            }
            set
            {
                this._nStarProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> ScoreProperty
        {
            get
            {
                return this._ScoreProperty;
            }
            set
            {
                this._ScoreProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> AwardProperty
        {
            get
            {
                return this._AwardProperty;
            }
            set
            {
                this._AwardProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<LevelSlotState> StateProperty
        {
            get
            {
                return this._StateProperty;
            }
            set
            {
                this._StateProperty = value;
            }
        }

        public virtual bool Active
        {
            get
            {
                return this.ActiveProperty.Value;
            }
            set
            {
                this.ActiveProperty.Value = value;
            }
        }

        public virtual int LevelId
        {
            get
            {
                return this.LevelIdProperty.Value;
            }
            set
            {
                this.LevelIdProperty.Value = value;
            }
        }

        public virtual int nStar
        {
            get
            {
                return this.nStarProperty.Value;
            }
            set
            {
                this.nStarProperty.Value = value;
            }
        }

        public virtual int Score
        {
            get
            {
                return this.ScoreProperty.Value;
            }
            set
            {
                this.ScoreProperty.Value = value;
            }
        }

        public virtual int Award
        {
            get
            {
                return this.AwardProperty.Value;
            }
            set
            {
                this.AwardProperty.Value = value;
            }
        }

        public virtual LevelSlotState State
        {
            get
            {
                return this.StateProperty.Value;
            }
            set
            {
                this.StateProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLevelSlotViewCommand> UpdateLevelSlotView
        {
            get
            {
                return this._UpdateLevelSlotView;
            }
            set
            {
                this._UpdateLevelSlotView = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LevelSelectCommand> LevelSelect
        {
            get
            {
                return this._LevelSelect;
            }
            set
            {
                this._LevelSelect = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The two signals are assigned through the virtual property setters, so an override of
            // the UpdateLevelSlotView or LevelSelect setter in a derived class runs here; the six
            // value holders below are written straight to their fields.
            this.UpdateLevelSlotView = new uFrame.MVVM.Signal<UpdateLevelSlotViewCommand>(this);
            this.LevelSelect = new uFrame.MVVM.Signal<LevelSelectCommand>(this);
            // Each holder is given this view model and the same name that Read and Write use as
            // its key.
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._LevelIdProperty = new uFrame.MVVM.P<int>(this, "LevelId");
            this._nStarProperty = new uFrame.MVVM.P<int>(this, "nStar");
            this._ScoreProperty = new uFrame.MVVM.P<int>(this, "Score");
            this._AwardProperty = new uFrame.MVVM.P<int>(this, "Award");
            this._StateProperty = new uFrame.MVVM.P<LevelSlotState>(this, "State");
        }

        /// <summary>
        /// Creates a new command object on every call and hands it to the signal's OnNext; nothing
        /// from this slot is copied into it.
        /// </summary>
        public virtual void ExecuteUpdateLevelSlotView()
        {
            UpdateLevelSlotView.OnNext(new UpdateLevelSlotViewCommand());
        }

        /// <summary>
        /// This follows the same pattern for the level-select signal; if LevelSelect is still null
        /// because Bind has not run, this call throws.
        /// </summary>
        public virtual void ExecuteLevelSelect()
        {
            LevelSelect.OnNext(new LevelSelectCommand());
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);

            // Each assignment goes through the public setter and so through the holder's Value;
            // these keys must match Write's exactly for a stored slot to read back.
            this.Active = stream.DeserializeBool("Active");
            this.LevelId = stream.DeserializeInt("LevelId");
            this.nStar = stream.DeserializeInt("nStar");
            this.Score = stream.DeserializeInt("Score");
            this.Award = stream.DeserializeInt("Award");
            // The stored integer is cast back to LevelSlotState without a range check, so any int
            // read from the stream yields an enum value, named or not; for example, a state
            // written as 2 reads back as (LevelSlotState)2.
            this.State = ((LevelSlotState)(stream.DeserializeInt("State")));
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);

            // All six values are written whether or not the stream is deep, because this class
            // holds no collection to gate.
            stream.SerializeBool("Active", this.Active);
            stream.SerializeInt("LevelId", this.LevelId);
            stream.SerializeInt("nStar", this.nStar);
            stream.SerializeInt("Score", this.Score);
            stream.SerializeInt("Award", this.Award);
            // The enum is stored as its underlying int so that Read can restore it with a cast.
            stream.SerializeInt("State", ((int)(this.State)));
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            // The base class's commands come first in the list, followed by these two in the order
            // shown.
            base.FillCommands(list);

            // Setting ParameterType to typeof(void) records that this command takes no argument,
            // which matches the parameterless Execute method.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLevelSlotView", this.UpdateLevelSlotView)
			{
				ParameterType = typeof(void),
			});

            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LevelSelect", this.LevelSelect)
			{
				ParameterType = typeof(void),
			});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LevelIdProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_nStarProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ScoreProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_AwardProperty, false, false, false, false));

            // State is the only entry here that passes true for the third flag; the other entries
            // pass false for all four.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_StateProperty, false, false, true, false));
        }
    }
}
