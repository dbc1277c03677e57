/*
 * Holds the level-select screen's state: the current category and its computed name, popup and
 * navigation flags, and collections of category groups and pages. Each public value wraps a P<T>
 * or ModelCollection field that Bind creates, so Bind must run before any other member is used.
 * Bind ends by attaching CurrentCategoryName to the CurrentCategory property through
 * ResetCurrentCategoryName, with the result supplied by the overridable
 * ComputeCurrentCategoryName. Read and Write always handle the three flags, but touch the current
 * category and both collections only when the stream asks for deep serialization.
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
    using Invert.StateMachine;
    using Invert.Json;
    using Invert.Data;
    
    public class LevelSelectRootViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Handle for the active name computation, disposed and replaced by
        /// ResetCurrentCategoryName.
        /// </summary>
        private IDisposable _CurrentCategoryNameDisposable;
        
        private P<string> _CurrentCategoryNameProperty;
        
        /// <summary>
        /// Holds another view model, so it is persisted only during deep serialization.
        /// </summary>
        private P<CategoryViewModel> _CurrentCategoryProperty;
        
        private P<bool> _DisplayPopupProperty;
        
        private P<bool> _NextLevelExistProperty;
        
        private P<bool> _PreviousLevelExistProperty;
        
        /// <summary>
        /// Both collections are created in Bind; Read replaces their contents instead of appending.
        /// </summary>
        private ModelCollection<CategoryGroupViewModel> _CategoryGroups;
        
        private ModelCollection<PageViewModel> _Pages;
        
        private Signal<InitCategoriesCommand> _InitCategories;
        
        public LevelSelectRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> CurrentCategoryNameProperty
        {
            get
            {
                return this._CurrentCategoryNameProperty;
            }
            set
            {
                this._CurrentCategoryNameProperty = value;
            }
        }
        
        /// <summary>
        /// Setters on these P&lt;T&gt; properties replace the whole object; a replaced
        /// CurrentCategoryProperty is not watched by a computation set up earlier.
        /// </summary>
        public virtual P<CategoryViewModel> CurrentCategoryProperty
        {
            get
            {
                return this._CurrentCategoryProperty;
            }
            set
            {
                this._CurrentCategoryProperty = value;
            }
        }
        
        public virtual P<bool> DisplayPopupProperty
        {
            get
            {
                return this._DisplayPopupProperty;
            }
            set
            {
                this._DisplayPopupProperty = value;
            }
        }
        
        public virtual P<bool> NextLevelExistProperty
        {
            get
            {
                return this._NextLevelExistProperty;
            }
            set
            {
                this._NextLevelExistProperty = value;
            }
        }
        
        public virtual P<bool> PreviousLevelExistProperty
        {
            get
            {
                return this._PreviousLevelExistProperty;
            }
            set
            {
                this._PreviousLevelExistProperty = value;
            }
        }
        
        /// <summary>
        /// Backed by a computed property; a written value lasts only until the computation next
        /// runs, and any access before Bind hits a null field.
        /// </summary>
        public virtual string CurrentCategoryName
        {
            get
            {
                return this.CurrentCategoryNameProperty.Value;
            }
            set
            {
                this.CurrentCategoryNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Changing this reference recomputes CurrentCategoryName; changes inside the referenced
        /// category, such as a new descriptor, do not, because only this property is a dependent.
        /// </summary>
        public virtual CategoryViewModel CurrentCategory
        {
            get
            {
                return this.CurrentCategoryProperty.Value;
            }
            set
            {
                this.CurrentCategoryProperty.Value = value;
            }
        }
        
        public virtual bool DisplayPopup
        {
            get
            {
                return this.DisplayPopupProperty.Value;
            }
            set
            {
                this.DisplayPopupProperty.Value = value;
            }
        }
        
        public virtual bool NextLevelExist
        {
            get
            {
                return this.NextLevelExistProperty.Value;
            }
            set
            {
                this.NextLevelExistProperty.Value = value;
            }
        }
        
        public virtual bool PreviousLevelExist
        {
            get
            {
                return this.PreviousLevelExistProperty.Value;
            }
            set
            {
                this.PreviousLevelExistProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<CategoryGroupViewModel> CategoryGroups
        {
            get
            {
                return this._CategoryGroups;
            }
            set
            {
                this._CategoryGroups = value;
            }
        }
        
        /// <summary>
        /// Walked in order by GetLevelSlot, which treats all pages' slots as one flat sequence.
        /// </summary>
        public virtual ModelCollection<PageViewModel> Pages
        {
            get
            {
                return this._Pages;
            }
            set
            {
                this._Pages = value;
            }
        }
        
        /// <summary>
        /// Created in Bind; ExecuteInitCategories publishes through it.
        /// </summary>
        public virtual Signal<InitCategoriesCommand> InitCategories
        {
            get
            {
                return this._InitCategories;
            }
            set
            {
                this._InitCategories = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.InitCategories = new Signal<InitCategoriesCommand>(this);
            this._CurrentCategoryNameProperty = new P<string>(this, "CurrentCategoryName");
            this._CurrentCategoryProperty = new P<CategoryViewModel>(this, "CurrentCategory");
            this._DisplayPopupProperty = new P<bool>(this, "DisplayPopup");
            this._NextLevelExistProperty = new P<bool>(this, "NextLevelExist");
            this._PreviousLevelExistProperty = new P<bool>(this, "PreviousLevelExist");
            this._CategoryGroups = new ModelCollection<CategoryGroupViewModel>(this, "CategoryGroups");
            this._Pages = new ModelCollection<PageViewModel>(this, "Pages");
            // Runs last, after _CurrentCategoryNameProperty and CurrentCategoryProperty exist; the
            // first name is computed while CurrentCategory is still null.
            ResetCurrentCategoryName();
        }
        
        /// <summary>
        /// Publishes a new parameterless command on the signal created in Bind.
        /// </summary>
        public virtual void ExecuteInitCategories()
        {
            InitCategories.OnNext(new InitCategoriesCommand());
        }
        
        /// <summary>
        /// Without deep serialization only the three flags are restored, and the current category
        /// and both collections keep their existing values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                this.CurrentCategory = stream.DeserializeObject<CategoryViewModel>("CurrentCategory");
            }
            this.DisplayPopup = stream.DeserializeBool("DisplayPopup");
            this.NextLevelExist = stream.DeserializeBool("NextLevelExist");
            this.PreviousLevelExist = stream.DeserializeBool("PreviousLevelExist");
            if (stream.DeepSerialize)
            {
                // Clearing first makes the loaded array replace the collection; without it,
                // loading twice would duplicate every group.
                this.CategoryGroups.Clear();
                this.CategoryGroups.AddRange(stream.DeserializeObjectArray<CategoryGroupViewModel>("CategoryGroups"));
            }
            if (stream.DeepSerialize)
            {
                this.Pages.Clear();
                this.Pages.AddRange(stream.DeserializeObjectArray<PageViewModel>("Pages"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // The same DeepSerialize checks as in Read keep both sides agreeing on which keys
            // exist in the stream.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("CurrentCategory", this.CurrentCategory);
            }
            stream.SerializeBool("DisplayPopup", this.DisplayPopup);
            stream.SerializeBool("NextLevelExist", this.NextLevelExist);
            stream.SerializeBool("PreviousLevelExist", this.PreviousLevelExist);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<CategoryGroupViewModel>("CategoryGroups", this.CategoryGroups);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<PageViewModel>("Pages", this.Pages);
            }
        }
        
        /// <summary>
        /// Registers InitCategories by name with no parameter type.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("InitCategories", InitCategories){ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// The computed name alone has the last flag set; CurrentCategory is the only single
        /// property with the first flag, and the two collections are the only entries with the
        /// second.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurrentCategoryNameProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_CurrentCategoryProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayPopupProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NextLevelExistProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PreviousLevelExistProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CategoryGroups, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Pages, true, true, false, false));
        }
        
        /// <summary>
        /// Returns only CurrentCategoryProperty; the list is copied with ToArray when the
        /// computation is set up, so adding a dependent here takes effect only on the next reset.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetCurrentCategoryNameDependents()
        {
            yield return CurrentCategoryProperty;
            if (CurrentCategoryProperty.Value != null)
            {
            }
        }

        /// <summary>
        /// Disposing the previous handle first stops an older computation from also writing the
        /// name; DisposeWith(this) releases the new one with the view model.
        /// </summary>
        public virtual void ResetCurrentCategoryName()
        {
            if (_CurrentCategoryNameDisposable != null)
            {
				_CurrentCategoryNameDisposable.Dispose();
            }
            _CurrentCategoryNameDisposable = _CurrentCategoryNameProperty.ToComputed(ComputeCurrentCategoryName,GetCurrentCategoryNameDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// Returns null here; LevelSelectRootViewModel overrides it to use the current category's
        /// descriptor name, falling back to this result otherwise.
        /// </summary>
        public virtual string ComputeCurrentCategoryName()
        {
            return default(string);
        }
    }
}
