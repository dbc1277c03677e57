/*
 * Holds a category group's name, group id and collection of category view models, each kept in a
 * holder object that Bind creates. Bind must run before the plain properties or Read are used,
 * because Name and GroupId read through the holder fields and Read fills the Categories field, and
 * all of these stay null until then. Read and Write move GroupId under a fixed key and move
 * Categories only when the stream asks for deep serialization. FillProperties lists the three
 * holders for the base class.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Attributes;
    using System.Collections.Generic;

    public class CategoryGroupViewModelBase : uFrame.MVVM.ViewModel
    {

        private uFrame.MVVM.P<string> _NameProperty;

        private uFrame.MVVM.P<int> _GroupIdProperty;

        private uFrame.MVVM.ModelCollection<CategoryViewModel> _Categories;

        public CategoryGroupViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> GroupIdProperty
        {
            get
            {
                return this._GroupIdProperty;
            }
            set
            {
                this._GroupIdProperty = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }

        public virtual int GroupId
        {
            get
            {
                return this.GroupIdProperty.Value;
            }
            set
            {
                this.GroupIdProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<CategoryViewModel> Categories
        {
            get
            {
                return this._Categories;
            }
            set
            {
                this._Categories = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            this._NameProperty = new uFrame.MVVM.P<string>(this, "Name");
            this._GroupIdProperty = new uFrame.MVVM.P<int>(this, "GroupId");
            this._Categories = new uFrame.MVVM.ModelCollection<CategoryViewModel>(this, "Categories");
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);

            // This key must match the one Write uses for GroupId to round-trip.
            this.GroupId = stream.DeserializeInt("GroupId");

            if (stream.DeepSerialize)
            {
                // Clearing first makes Read replace the collection rather than append to it; when
                // the stream is not deep, the existing categories are left as they are.
                this.Categories.Clear();
                this.Categories.AddRange(stream.DeserializeObjectArray<CategoryViewModel>("Categories"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);

            stream.SerializeInt("GroupId", this.GroupId);

            if (stream.DeepSerialize)
            {
                // This mirrors Read: categories are written only when the stream is deep, so a
                // shallow write followed by a shallow read carries GroupId alone.
                stream.SerializeArray<CategoryViewModel>("Categories", this.Categories);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_NameProperty, false, false, false, false));

            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_GroupIdProperty, false, false, false, false));

            // The collection entry passes true for the first two flags, where the scalar entries
            // pass false for all four.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Categories, true, true, false, false));
        }
    }
}
