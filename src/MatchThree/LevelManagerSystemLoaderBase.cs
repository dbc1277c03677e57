/*
 * Registers the level-select MVVM layer with the dependency container: a view-model manager and a
 * controller for each of five view-model types, followed by one shared LevelSelectRoot view model
 * under a fixed name. Controllers and the root view model are created lazily on first read, so
 * when Load reads those properties it creates any that were not injected first. Every property is
 * virtual, so subclasses can replace how each is obtained.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using uFrame.MVVM;
using uFrame.IOC;

namespace MatchThree
{
	public class LevelManagerSystemLoaderBase : SystemLoader
	{
		#region MVVM Collections
		
		private LevelSelectRootViewModel _LevelSelectRoot;
		
		/// <summary>
		/// The getter creates the root view model by name on first read and caches it. Assignments
		/// are ignored, so the cached instance is the one that Load registers.
		/// </summary>
		[Inject("LevelSelectRoot")]
		public virtual  LevelSelectRootViewModel LevelSelectRoot
		{
			get
			{
			    if (_LevelSelectRoot == null)
			    {
			        return _LevelSelectRoot = this.CreateViewModel<LevelSelectRootViewModel>("LevelSelectRoot");
			    }
			    return _LevelSelectRoot;
			}
			set{}
		}
		
		#endregion
		
	    #region Controller Fields
        
        private MatchThree.LevelSelectRootController _LevelSelectRootController;
	
	    private MatchThree.LevelSlotController _LevelSlotController;
	
	    private MatchThree.CategoryController _CategoryController;
	
	    private MatchThree.PageController _PageController;
	
	    private MatchThree.CategoryGroupController _CategoryGroupController;
        
	    /// <summary>
	    /// Each controller property returns an injected value if one was set; otherwise it creates
	    /// the controller through the container on first read and caches it, and a later set
	    /// replaces it.
	    /// </summary>
	    [Inject]
	    public virtual MatchThree.LevelSelectRootController LevelSelectRootController
	    {
	        get
	        {
	           if (_LevelSelectRootController == null)
	           {
	               _LevelSelectRootController = this.Container.CreateInstance(typeof(MatchThree.LevelSelectRootController)) as MatchThree.LevelSelectRootController;
	           }
	           return _LevelSelectRootController;
	        }
		    set
		    {
		        _LevelSelectRootController = value;
		    }
	    }
	
	    [Inject]
	    public virtual MatchThree.LevelSlotController LevelSlotController
	    {
	        get
	        {
	           if (_LevelSlotController == null)
	           {
	               _LevelSlotController = this.Container.CreateInstance(typeof(MatchThree.LevelSlotController)) as MatchThree.LevelSlotController;
	           }
	           return _LevelSlotController;
	        }
		    set
		    {
		        _LevelSlotController = value;
		    }
	    }
	
	    [Inject]
	    public virtual MatchThree.CategoryController CategoryController
	    {
	        get
	        {
	           if (_CategoryController == null)
	           {
	               _CategoryController = this.Container.CreateInstance(typeof(MatchThree.CategoryController)) as MatchThree.CategoryController;
	           }
	           return _CategoryController;
	        }
		    set
		    {
		        _CategoryController = value;
		    }
	    }
	
	    [Inject]
	    public virtual MatchThree.PageController PageController
	    {
	        get
	        {
	           if (_PageController == null)
	           {
	               _PageController = this.Container.CreateInstance(typeof(MatchThree.PageController)) as MatchThree.PageController;
	           }
	           return _PageController;
	        }
		    set
		    {
		        _PageController = value;
		    }
	    }
	
	    [Inject]
	    public virtual MatchThree.CategoryGroupController CategoryGroupController
	    {
	        get
	        {
	           if (_CategoryGroupController == null)
	           {
	               _CategoryGroupController = this.Container.CreateInstance(typeof(MatchThree.CategoryGroupController)) as MatchThree.CategoryGroupController;
	           }
	           return _CategoryGroupController;
	        }
		    set
		    {
		        _CategoryGroupController = value;
		    }
	    }
		#endregion

		/// <summary>
        ///		Registers all of the bindings for the LevelManagerSystem
        /// </summary>
	    public override void Load()
	    {
            // Each view-model type gets its manager registered before its controller, and reading
            // each controller property here creates that controller if needed.
            this.Container.RegisterViewModelManager<MatchThree.LevelSelectRootViewModel>(new ViewModelManager<MatchThree.LevelSelectRootViewModel>());
			this.Container.RegisterController<MatchThree.LevelSelectRootController>(LevelSelectRootController);
            this.Container.RegisterViewModelManager<MatchThree.LevelSlotViewModel>(new ViewModelManager<MatchThree.LevelSlotViewModel>());
			this.Container.RegisterController<MatchThree.LevelSlotController>(LevelSlotController);
            this.Container.RegisterViewModelManager<MatchThree.CategoryViewModel>(new ViewModelManager<MatchThree.CategoryViewModel>());
			this.Container.RegisterController<MatchThree.CategoryController>(CategoryController);
            this.Container.RegisterViewModelManager<MatchThree.PageViewModel>(new ViewModelManager<MatchThree.PageViewModel>());
			this.Container.RegisterController<MatchThree.PageController>(PageController);
            this.Container.RegisterViewModelManager<MatchThree.CategoryGroupViewModel>(new ViewModelManager<MatchThree.CategoryGroupViewModel>());
			this.Container.RegisterController<MatchThree.CategoryGroupController>(CategoryGroupController);

        // Registered last, under the same name as the Inject key on LevelSelectRoot, so named
        // injections receive this one instance.
        this.Container.RegisterViewModel<MatchThree.LevelSelectRootViewModel>(LevelSelectRoot, "LevelSelectRoot");
	    }
	}
}
