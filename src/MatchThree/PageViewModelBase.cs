/*
 * Holds a page's active flag and its collection of level-slot view models, both created in Bind.
 * Active reads and writes through the holder field, so Bind must run first. Read and Write always
 * move Active but move LevelSlots only when the stream is deep, and a deep Read replaces the slots
 * rather than appending to them. FillProperties registers both the holder and the collection with
 * the base class.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;
    using System.Collections.Generic;

    public class PageViewModelBase : uFrame.MVVM.ViewModel
    {

        private uFrame.MVVM.P<bool> _ActiveProperty;

        private uFrame.MVVM.ModelCollection<LevelSlotViewModel> _LevelSlots;

        public PageViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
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

        public virtual uFrame.MVVM.ModelCollection<LevelSlotViewModel> LevelSlots
        {
            get
            {
                return this._LevelSlots;
            }
            set
            {
                this._LevelSlots = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The name given here matches the key used for Active in Read and Write.
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._LevelSlots = new uFrame.MVVM.ModelCollection<LevelSlotViewModel>(this, "LevelSlots");
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);

            this.Active = stream.DeserializeBool("Active");

            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes a deep read replace the slots; on a shallow read,
                // the slots already in memory are kept.
                this.LevelSlots.Clear();
                this.LevelSlots.AddRange(stream.DeserializeObjectArray<LevelSlotViewModel>("LevelSlots"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);

            stream.SerializeBool("Active", this.Active);

            if (stream.DeepSerialize)
            {
                stream.SerializeArray<LevelSlotViewModel>("LevelSlots", this.LevelSlots);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            // No commands are added here; only the base class's entries are listed.
            base.FillCommands(list);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);

            // LevelSlots passes true for the first two flags, as the collection entry in
            // CategoryGroupViewModelBase does, while Active passes false for all four.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LevelSlots, true, true, false, false));
        }
    }
}
