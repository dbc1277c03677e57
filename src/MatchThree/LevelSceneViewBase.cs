using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.Serialization;

namespace MatchThree
{
    /// <summary>
    /// Base view for the level-select root. The hidden underscore fields seed its view model once,
    /// and Bind mirrors the CategoryGroups and Pages collections as child views.
    /// </summary>
    public class LevelSelectRootViewBase : ViewBase
    {
        /// <summary>
        /// These hidden fields are only starting values. InitializeViewModel copies them into the
        /// view model, and later view model changes are never written back here.
        /// </summary>
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public ViewBase _CurrentCategory;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _DisplayPopup;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _NextLevelExist;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _PreviousLevelExist;

		/// <summary>
		/// Default identifier for this ViewModel 
		/// </summary>
        public override string DefaultIdentifier
		{
			get
			{
			    // This is a fixed identifier, unlike the other views in this file, which keep the
			    // base default.
			    return "LevelSelectRoot";
			}
        }

		/// <summary>
		/// ViewModel Type 
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
			    return typeof(LevelSelectRootViewModel);
			}
        }

        /// <summary>
		/// Strong typed ViewModel
		/// </summary>
		public LevelSelectRootViewModel LevelSelectRoot
		{
			get
			{
			    return this.ViewModelObject as LevelSelectRootViewModel;
			}
        }
        
        /// <summary>
        /// Initialize the ViewModel for the first time when it is created.
        /// </summary>
		protected override  void InitializeViewModel(ViewModel model)
		{
			    base.InitializeViewModel(model);
			    // The model is cast with `as`. A model of any other type leaves viewModel null,
			    // and the assignments below throw NullReferenceException.
			    var viewModel = model as LevelSelectRootViewModel;
			    
                // A referenced view is resolved to its view model through ViewService. An unset
                // field leaves CurrentCategory null, and so does a referenced model that is not a
                // CategoryViewModel.
                viewModel.CurrentCategory = _CurrentCategory == null ? null : ViewService.FetchViewModel(_CurrentCategory) as CategoryViewModel;
				viewModel.DisplayPopup = _DisplayPopup;
				viewModel.NextLevelExist = _NextLevelExist;
				viewModel.PreviousLevelExist = _PreviousLevelExist;
        }
        
        #region Binding Methods
        
		[UFToggleGroup("CategoryGroups"), HideInInspector]
		public bool _BindCategoryGroups = true;
		/// <summary>
		/// FormerlySerializedAs keeps values that scenes saved under the older lower-case field
		/// names.
		/// </summary>
		[SerializeField, FormerlySerializedAs("_CategoryGroupsparent"), UFGroup("CategoryGroups"), HideInInspector]

		protected Transform _CategoryGroupsParent;
		[SerializeField, FormerlySerializedAs("_CategoryGroupsviewFirst"), UFGroup("CategoryGroups"), HideInInspector]

		protected bool _CategoryGroupsViewFirst;

		[UFToggleGroup("Pages"), HideInInspector]
		public bool _BindPages = true;
		[SerializeField, FormerlySerializedAs("_Pagesparent"), UFGroup("Pages"), HideInInspector]

		protected Transform _PagesParent;
		[SerializeField, FormerlySerializedAs("_PagesviewFirst"), UFGroup("Pages"), HideInInspector]

		protected bool _PagesViewFirst;

		/// <summary>
		/// Bind this View to the CategoryGroups and Pages Collections
		/// </summary>
        public override void Bind()
		{
		    base.Bind();
		    // Each toggle can switch off its collection binding. The collection then gets no child
		    // views from this method.
		    if (_BindCategoryGroups) 
		    { 
		    	// CreateView builds each child view, then Added or Removed is called for it. The
		    	// parent transform and the viewFirst flag are passed to uFrame unchanged.
		    	this.BindToViewCollection<CategoryGroupViewModel>(this.LevelSelectRoot.CategoryGroups, this.CategoryGroupsCreateView, this.CategoryGroupsAdded, this.CategoryGroupsRemoved, _CategoryGroupsParent, _CategoryGroupsViewFirst);
		    }
		    if (_BindPages) 
		    { 
		    	this.BindToViewCollection<PageViewModel>(this.LevelSelectRoot.Pages, this.PagesCreateView, this.PagesAdded, this.PagesRemoved, _PagesParent, _PagesViewFirst);
		    }
        }
        
        #endregion
        
        #region Collection Hooks

		/// <summary>
		/// Create the view that the collection of view models should be attached to. 
		/// </summary>
		public virtual ViewBase CategoryGroupsCreateView(ViewModel viewModel)
		{
		    // This instantiates the default view for the view model. Subclasses override it to
		    // choose a specific prefab.
		    return InstantiateView(viewModel);
		}
		
		/// <summary>
		/// A view was added to the CategoryGroups collection. 
		/// </summary>
		public virtual void CategoryGroupsAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// A view was removed from the CategoryGroups collection. 
		/// </summary>
		public virtual void CategoryGroupsRemoved(ViewBase view)
		{
		}
				
		/// <summary>
		/// Create the view that the collection of view models should be attached to. 
		/// </summary>
		public virtual ViewBase PagesCreateView(ViewModel viewModel)
		{
		    return InstantiateView(viewModel);
		}
		
		/// <summary>
		/// A view was added to the Pages collection. 
		/// </summary>
		public virtual void PagesAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// A view was removed from the Pages collection. 
		/// </summary>
		public virtual void PagesRemoved(ViewBase view)
		{
		}
		
        #endregion
        
        #region Command Proxies
        
        #endregion
        #region Commands
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteInitCategories()
		{
            // Each call sends a new command with the root view model as Sender.
            LevelSelectRoot.InitCategories.OnNext(new InitCategoriesCommand()
                                        {
                                        	 Sender = LevelSelectRoot
                                        }); 
		}
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteInitCategories(InitCategoriesCommand command)
		{
            // Sender is always overwritten, so any Sender the caller set is discarded.
            command.Sender = LevelSelectRoot;
            LevelSelectRoot.InitCategories.OnNext(command); 
		}
        #endregion
        
        #region Event Proxies
        #endregion
    }
    
    /// <summary>
    /// Base view for one level slot. The serialized fields seed the view model only when it is
    /// first initialized.
    /// </summary>
    public class LevelSlotViewBase : ViewBase
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _Active;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _LevelId;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _nStar;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Score;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Award;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public LevelSlotState _State;

		/// <summary>
		/// Default identifier for this ViewModel 
		/// </summary>
        public override string DefaultIdentifier
		{
			get
			{
			    // This keeps the base identifier, unlike the root view's fixed one.
			    return base.DefaultIdentifier;
			}
        }

		/// <summary>
		/// ViewModel Type 
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
			    return typeof(LevelSlotViewModel);
			}
        }

        /// <summary>
		/// Strong typed ViewModel
		/// </summary>
		public LevelSlotViewModel LevelSlot
		{
			get
			{
			    return this.ViewModelObject as LevelSlotViewModel;
			}
        }
        
        /// <summary>
        /// Initialize the ViewModel for the first time when it is created.
        /// </summary>
		protected override  void InitializeViewModel(ViewModel model)
		{
			    base.InitializeViewModel(model);
			    // The same `as` cast rule applies: a model of another type makes the assignments
			    // below throw.
			    var viewModel = model as LevelSlotViewModel;
			    
				viewModel.Active = _Active;
				viewModel.LevelId = _LevelId;
				viewModel.nStar = _nStar;
				viewModel.Score = _Score;
				viewModel.Award = _Award;
				viewModel.State = _State;
        }
        
        #region Binding Methods
        /// <summary>
        /// Only base bindings apply here; slots have no child collections.
        /// </summary>
        public override void Bind()
		{
		    base.Bind();
		    
        }
        
        #endregion
        
        #region Collection Hooks

        #endregion
        
        #region Command Proxies
        #region Commands
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteUpdateLevelSlotView()
		{
            // The parameterless proxies build a fresh command with this slot's view model as
            // Sender.
            LevelSlot.UpdateLevelSlotView.OnNext(new UpdateLevelSlotViewCommand()
                                        {
                                        	 Sender = LevelSlot
                                        }); 
		}
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteLevelSelect()
		{
            LevelSlot.LevelSelect.OnNext(new LevelSelectCommand()
                                        {
                                        	 Sender = LevelSlot
                                        }); 
		}
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteUpdateLevelSlotView(UpdateLevelSlotViewCommand command)
		{
            // The caller's command object is reused, but its Sender is replaced with this slot.
            command.Sender = LevelSlot;
            LevelSlot.UpdateLevelSlotView.OnNext(command); 
		}
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteLevelSelect(LevelSelectCommand command)
		{
            command.Sender = LevelSlot;
            LevelSlot.LevelSelect.OnNext(command); 
		}
        #endregion
        #endregion
        
        #region Event Proxies
        #endregion
    }
    
    /// <summary>
    /// Base view for one level category. Its fields cover the descriptor, lock state, star
    /// progress, play mode and group membership.
    /// </summary>
    public class CategoryViewBase : ViewBase
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Id;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public CategoryBase _Descriptor;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _IsUnlocked;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Progress;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public CategoryPlayMode _PlayMode;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _Active;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _GroupId;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _Finished;

		/// <summary>
		/// Default identifier for this ViewModel 
		/// </summary>
        public override string DefaultIdentifier
		{
			get
			{
			    return base.DefaultIdentifier;
			}
        }

		/// <summary>
		/// ViewModel Type 
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
			    return typeof(CategoryViewModel);
			}
        }

        /// <summary>
		/// Strong typed ViewModel
		/// </summary>
		public CategoryViewModel Category
		{
			get
			{
			    return this.ViewModelObject as CategoryViewModel;
			}
        }
        
        /// <summary>
        /// Initialize the ViewModel for the first time when it is created.
        /// </summary>
		protected override  void InitializeViewModel(ViewModel model)
		{
			    base.InitializeViewModel(model);
			    // As in the other views, a model that is not a CategoryViewModel makes these
			    // assignments throw.
			    var viewModel = model as CategoryViewModel;
			    
				viewModel.Id = _Id;
				// The descriptor is assigned as the same object reference held by this field.
				viewModel.Descriptor = _Descriptor;
				viewModel.IsUnlocked = _IsUnlocked;
				viewModel.Progress = _Progress;
				viewModel.PlayMode = _PlayMode;
				viewModel.Active = _Active;
				viewModel.GroupId = _GroupId;
				viewModel.Finished = _Finished;
        }
        
        #region Binding Methods
        public override void Bind()
		{
		    base.Bind();
		    
        }
        
        #endregion
        
        #region Collection Hooks

        #endregion
        
        #region Command Proxies
        #region Commands
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteCategorySelect()
		{
            Category.CategorySelect.OnNext(new CategorySelectCommand()
                                        {
                                        	 Sender = Category
                                        }); 
		}
		/// <summary>
		/// Command Auto Proxy 
		/// </summary>
		public virtual void ExecuteCategorySelect(CategorySelectCommand command)
		{
            // Sender is forced to this category's view model, whatever the caller set.
            command.Sender = Category;
            Category.CategorySelect.OnNext(command); 
		}
        #endregion
        #endregion
        
        #region Event Proxies
        #endregion
    }
    
    /// <summary>
    /// Base view for one page of level slots. Bind mirrors the page's LevelSlots collection as
    /// child views.
    /// </summary>
    public class PageViewBase : ViewBase
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _Active;

		/// <summary>
		/// Default identifier for this ViewModel 
		/// </summary>
        public override string DefaultIdentifier
		{
			get
			{
			    return base.DefaultIdentifier;
			}
        }

		/// <summary>
		/// ViewModel Type 
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
			    return typeof(PageViewModel);
			}
        }

        /// <summary>
		/// Strong typed ViewModel
		/// </summary>
		public PageViewModel Page
		{
			get
			{
			    return this.ViewModelObject as PageViewModel;
			}
        }
        
        /// <summary>
        /// Initialize the ViewModel for the first time when it is created.
        /// </summary>
		protected override  void InitializeViewModel(ViewModel model)
		{
			    base.InitializeViewModel(model);
			    var viewModel = model as PageViewModel;
			    
				viewModel.Active = _Active;
        }
        
        #region Binding Methods
                
		[UFToggleGroup("LevelSlots"), HideInInspector]
		public bool _BindLevelSlots = true;
		[SerializeField, FormerlySerializedAs("_LevelSlotsparent"), UFGroup("LevelSlots"), HideInInspector]

		protected Transform _LevelSlotsParent;
		[SerializeField, FormerlySerializedAs("_LevelSlotsviewFirst"), UFGroup("LevelSlots"), HideInInspector]

		protected bool _LevelSlotsViewFirst;

		/// <summary>
		/// Bind this View to the LevelSlots Collection
		/// </summary>
        public override void Bind()
		{
		    base.Bind();
		    // When the toggle is off, the slots on this page get no generated views.
		    if (_BindLevelSlots) 
		    { 
		    	// Slot views are created under _LevelSlotsParent, and _LevelSlotsViewFirst is
		    	// handed to uFrame unchanged.
		    	this.BindToViewCollection<LevelSlotViewModel>(this.Page.LevelSlots, this.LevelSlotsCreateView, this.LevelSlotsAdded, this.LevelSlotsRemoved, _LevelSlotsParent, _LevelSlotsViewFirst);
		    }
		    
        }
        
        #endregion
        
        #region Collection Hooks

		/// <summary>
		/// Create the view that the collection of view models should be attached to. 
		/// </summary>
		public virtual ViewBase LevelSlotsCreateView(ViewModel viewModel)
		{
		    // This instantiates the default slot view. Subclasses override it to choose a prefab.
		    return InstantiateView(viewModel);
		}
		
		/// <summary>
		/// A view was added to the LevelSlots collection. 
		/// </summary>
		public virtual void LevelSlotsAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// A view was removed from the LevelSlots collection. 
		/// </summary>
		public virtual void LevelSlotsRemoved(ViewBase view)
		{
		}
		
        #endregion
        
        #region Command Proxies
        #endregion
        
        #region Event Proxies
        #endregion
    }
    
    /// <summary>
    /// Base view for a named group of categories. Bind mirrors its Categories collection.
    /// </summary>
    public class CategoryGroupViewBase : ViewBase
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _Name;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _GroupId;

		/// <summary>
		/// Default identifier for this ViewModel 
		/// </summary>
        public override string DefaultIdentifier
		{
			get
			{
			    return base.DefaultIdentifier;
			}
        }

		/// <summary>
		/// ViewModel Type 
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
			    return typeof(CategoryGroupViewModel);
			}
        }

        /// <summary>
		/// Strong typed ViewModel
		/// </summary>
		public CategoryGroupViewModel CategoryGroup
		{
			get
			{
			    return this.ViewModelObject as CategoryGroupViewModel;
			}
        }
        
        /// <summary>
        /// Initialize the ViewModel for the first time when it is created.
        /// </summary>
		protected override  void InitializeViewModel(ViewModel model)
		{
			    base.InitializeViewModel(model);
			    var viewModel = model as CategoryGroupViewModel;
			    
				viewModel.Name = _Name;
				viewModel.GroupId = _GroupId;
        }
        
        #region Binding Methods
                
		[UFToggleGroup("Categories"), HideInInspector]
		public bool _BindCategories = true;
		[SerializeField, FormerlySerializedAs("_Categoriesparent"), UFGroup("Categories"), HideInInspector]

		protected Transform _CategoriesParent;
		[SerializeField, FormerlySerializedAs("_CategoriesviewFirst"), UFGroup("Categories"), HideInInspector]

		protected bool _CategoriesViewFirst;

		/// <summary>
		/// Bind this View to the Categories Collection
		/// </summary>
        public override void Bind()
		{
		    base.Bind();
		    // Switching the toggle off leaves the group's categories without generated child
		    // views.
		    if (_BindCategories) 
		    { 
		    	this.BindToViewCollection<CategoryViewModel>(this.CategoryGroup.Categories, this.CategoriesCreateView, this.CategoriesAdded, this.CategoriesRemoved, _CategoriesParent, _CategoriesViewFirst);
		    }
		    
        }
        
        #endregion
        
        #region Collection Hooks

		/// <summary>
		/// Create the view that the collection of view models should be attached to. 
		/// </summary>
		public virtual ViewBase CategoriesCreateView(ViewModel viewModel)
		{
		    // This instantiates the default category view for each entry in Categories.
		    return InstantiateView(viewModel);
		}
		
		/// <summary>
		/// A view was added to the Categories collection. 
		/// </summary>
		public virtual void CategoriesAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// A view was removed from the Categories collection. 
		/// </summary>
		public virtual void CategoriesRemoved(ViewBase view)
		{
		}
		
        #endregion
        
        #region Command Proxies
        #endregion
        
        #region Event Proxies
        #endregion
    }
}
