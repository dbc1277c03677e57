/*
 * Holds a category's observable state as reactive properties, with its displayed name computed
 * rather than stored. Each public value is a plain wrapper over a P<T> field, and those fields
 * stay null until Bind creates them, so Bind must run before any value, command or computation is
 * used. Bind finishes by attaching the CategoryName computation to the Descriptor property through
 * ResetCategoryName, whose result comes from the overridable ComputeCategoryName. Read and Write
 * persist the plain state by key, while FillCommands and FillProperties describe the command and
 * each property to the framework.
 */
namespace MatchThree

{
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class CategoryViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Handle for the current CategoryName computation; ResetCategoryName disposes it before
        /// replacing it, so only one computation writes the name.
        /// </summary>
        private IDisposable _CategoryNameDisposable;
        
        /// <summary>
        /// Filled by the computation set up in ResetCategoryName and never read or written by the
        /// serializer, so it is rebuilt rather than restored.
        /// </summary>
        private P<string> _CategoryNameProperty;
        
        private P<int> _IdProperty;
        
        /// <summary>
        /// Source for the computed name and, like the name, left out of Read and Write.
        /// </summary>
        private P<CategoryBase> _DescriptorProperty;
        
        private P<bool> _IsUnlockedProperty;
        
        private P<int> _ProgressProperty;
        
        private P<CategoryPlayMode> _PlayModeProperty;
        
        private P<bool> _ActiveProperty;
        
        private P<int> _GroupIdProperty;
        
        private P<bool> _FinishedProperty;
        
        /// <summary>
        /// Created in Bind; ExecuteCategorySelect publishes through it.
        /// </summary>
        private Signal<CategorySelectCommand> _CategorySelect;
        
        public CategoryViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// These property setters swap the whole P&lt;T&gt; object, not its value; value changes go
        /// through the plain properties such as CategoryName.
        /// </summary>
        public virtual P<string> CategoryNameProperty
        {
            get
            {
                return this._CategoryNameProperty;
            }
            set
            {
                this._CategoryNameProperty = value;
            }
        }
        
        public virtual P<int> IdProperty
        {
            get
            {
                return this._IdProperty;
            }
            set
            {
                this._IdProperty = value;
            }
        }
        
        /// <summary>
        /// Replacing this object after Bind leaves the name computation watching the old one until
        /// ResetCategoryName runs again.
        /// </summary>
        public virtual P<CategoryBase> DescriptorProperty
        {
            get
            {
                return this._DescriptorProperty;
            }
            set
            {
                this._DescriptorProperty = value;
            }
        }
        
        public virtual P<bool> IsUnlockedProperty
        {
            get
            {
                return this._IsUnlockedProperty;
            }
            set
            {
                this._IsUnlockedProperty = value;
            }
        }
        
        public virtual P<int> ProgressProperty
        {
            get
            {
                return this._ProgressProperty;
            }
            set
            {
                this._ProgressProperty = value;
            }
        }
        
        public virtual P<CategoryPlayMode> PlayModeProperty
        {
            get
            {
                return this._PlayModeProperty;
            }
            set
            {
                this._PlayModeProperty = value;
            }
        }
        
        public virtual P<bool> ActiveProperty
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
        
        public virtual P<int> GroupIdProperty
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
        
        public virtual P<bool> FinishedProperty
        {
            get
            {
                return this._FinishedProperty;
            }
            set
            {
                this._FinishedProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go to the P&lt;T&gt; field's Value, so they throw a
        /// NullReferenceException before Bind; a value written here stands only until the
        /// computation next runs.
        /// </summary>
        public virtual string CategoryName
        {
            get
            {
                return this.CategoryNameProperty.Value;
            }
            set
            {
                this.CategoryNameProperty.Value = value;
            }
        }
        
        public virtual int Id
        {
            get
            {
                return this.IdProperty.Value;
            }
            set
            {
                this.IdProperty.Value = value;
            }
        }
        
        public virtual CategoryBase Descriptor
        {
            get
            {
                return this.DescriptorProperty.Value;
            }
            set
            {
                this.DescriptorProperty.Value = value;
            }
        }
        
        public virtual bool IsUnlocked
        {
            get
            {
                return this.IsUnlockedProperty.Value;
            }
            set
            {
                this.IsUnlockedProperty.Value = value;
            }
        }
        
        public virtual int Progress
        {
            get
            {
                return this.ProgressProperty.Value;
            }
            set
            {
                this.ProgressProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Stored as its underlying int by Write and cast back by Read; an int with no named member
        /// still casts without error.
        /// </summary>
        public virtual CategoryPlayMode PlayMode
        {
            get
            {
                return this.PlayModeProperty.Value;
            }
            set
            {
                this.PlayModeProperty.Value = value;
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
        
        public virtual bool Finished
        {
            get
            {
                return this.FinishedProperty.Value;
            }
            set
            {
                this.FinishedProperty.Value = value;
            }
        }
        
        public virtual Signal<CategorySelectCommand> CategorySelect
        {
            get
            {
                return this._CategorySelect;
            }
            set
            {
                this._CategorySelect = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.CategorySelect = new Signal<CategorySelectCommand>(this);
            this._CategoryNameProperty = new P<string>(this, "CategoryName");
            this._IdProperty = new P<int>(this, "Id");
            this._DescriptorProperty = new P<CategoryBase>(this, "Descriptor");
            this._IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
            this._ProgressProperty = new P<int>(this, "Progress");
            this._PlayModeProperty = new P<CategoryPlayMode>(this, "PlayMode");
            this._ActiveProperty = new P<bool>(this, "Active");
            this._GroupIdProperty = new P<int>(this, "GroupId");
            this._FinishedProperty = new P<bool>(this, "Finished");
            // Runs last because the computation needs _CategoryNameProperty and
            // DescriptorProperty, which the lines above create; Descriptor starts unset, so the
            // first computed name comes from a null descriptor.
            ResetCategoryName();
        }
        
        /// <summary>
        /// Sends a fresh, parameterless command each time; Bind must have created the signal first.
        /// </summary>
        public virtual void ExecuteCategorySelect()
        {
            CategorySelect.OnNext(new CategorySelectCommand());
        }
        
        /// <summary>
        /// Reads back the seven keys Write stores; CategoryName and Descriptor are not among them,
        /// so after Read the name still reflects whatever Descriptor is currently set.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Id = stream.DeserializeInt("Id");
            this.IsUnlocked = stream.DeserializeBool("IsUnlocked");
            this.Progress = stream.DeserializeInt("Progress");
            this.PlayMode = (CategoryPlayMode)(stream.DeserializeInt("PlayMode"));
            this.Active = stream.DeserializeBool("Active");
            this.GroupId = stream.DeserializeInt("GroupId");
            this.Finished = stream.DeserializeBool("Finished");
        }
        
        /// <summary>
        /// Key strings must match those in Read exactly, since values are looked up by name;
        /// renaming one here without Read stops saved data from loading into that property.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeBool("IsUnlocked", this.IsUnlocked);
            stream.SerializeInt("Progress", this.Progress);
            stream.SerializeInt("PlayMode", ((int)(this.PlayMode)));
            stream.SerializeBool("Active", this.Active);
            stream.SerializeInt("GroupId", this.GroupId);
            stream.SerializeBool("Finished", this.Finished);
        }
        
        /// <summary>
        /// Registers CategorySelect under its name with no parameter type.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("CategorySelect", CategorySelect){ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// CategoryName, the computed property, is the only entry with the last flag set, and
        /// PlayMode, the enum-typed one, is the only entry with the fourth.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CategoryNameProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUnlockedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProgressProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayModeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GroupIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FinishedProperty, false, false, false, false));
        }
        
        /// <summary>
        /// Lists the properties whose changes recompute CategoryName; ResetCategoryName takes a
        /// snapshot with ToArray, so the list is fixed until the reset runs again.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetCategoryNameDependents()
        {
            yield return DescriptorProperty;
            if (DescriptorProperty.Value != null)
            {
            }
        }

        /// <summary>
        /// Disposing first keeps an earlier computation from also writing the name after a reset;
        /// DisposeWith(this) ties the new one to the view model's disposal.
        /// </summary>
        public virtual void ResetCategoryName()
        {
            if (_CategoryNameDisposable != null)
            {
				_CategoryNameDisposable.Dispose();
            }
            _CategoryNameDisposable = _CategoryNameProperty.ToComputed(ComputeCategoryName,GetCategoryNameDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// Returns null here; CategoryViewModel overrides it to read the descriptor's name.
        /// </summary>
        public virtual string ComputeCategoryName()
        {
            return default(string);
        }
    }
}
