using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{    
    
    /// <summary>
    /// This class provides the base class functionality for the CategoryGroup controller - it is recommended you do not modify this class, instead modify the derrived class CategoryGroupController.
    /// </summary>
    public class CategoryGroupControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// This property is a reference to a collection which contains all CategoryGroupViewModel instances.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _CategoryGroupViewModelManager;
        
        /// <summary>
        /// This property provides an instance of LevelSelectRootViewModel which you can use to set data on / bind to.
        /// </summary>
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        /// <summary>
        /// This property is here to make it easier to debug / view all instances in this controller
        /// </summary>
        public IEnumerable<CategoryGroupViewModel> CategoryGroupViewModels
        {
            get
            {
                // Filters by type, so only CategoryGroupViewModel instances are listed; the
                // manager must be injected before this is read.
                return CategoryGroupViewModelManager.OfType<CategoryGroupViewModel>();
            }
        }
        
        /// <summary>
        /// This property is a reference to a collection which contains all CategoryGroupViewModel instances.
        /// </summary>
        [uFrame.IOC.Inject("CategoryGroup")]
        public uFrame.MVVM.IViewModelManager CategoryGroupViewModelManager
        {
            get
            {
                // Set by the container under the "CategoryGroup" key; null until injection has
                // run.
                return this._CategoryGroupViewModelManager;
            }
            set
            {
                this._CategoryGroupViewModelManager = value;
            }
        }
        
        /// <summary>
        /// This property provides an instance of LevelSelectRootViewModel which you can use to set data on / bind to.
        /// </summary>
        [uFrame.IOC.Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get
            {
                return this._LevelSelectRoot;
            }
            set
            {
                this._LevelSelectRoot = value;
            }
        }

        /// <summary>
        /// Initializes this controller, and registers all events for the controller.  Remember to call base.Setup()
        /// if you override this method in your partial class.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        
        /// <summary>
        /// A view has been initialized and bound, you can use this method to do some setup - but be aware this is called from the view
        /// so it could be called more than once depending on your view.
        /// </summary>
        /// <param name="viewModel">The ViewModel to initialize</param>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast requires a CategoryGroupViewModel; any other view model type throws
            // InvalidCastException here.
            this.InitializeCategoryGroup(((CategoryGroupViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Factory method that will create a CategoryGroupViewModel with all the required events registered
        /// This view model will be probably be disconnected until later referenced, and because all changes propogate 
        /// immediately you needn't have fear with this. 
        /// </summary>
        public virtual CategoryGroupViewModel CreateCategoryGroup()
        {
            // Each view model gets a new GUID string as its identifier.
            return ((CategoryGroupViewModel)(base.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an unregisteres CategoryGroupViewModel, not normally used since it does not contain any registered events.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Skips InitializeCategoryGroup, so the instance never reaches the manager.
            return new CategoryGroupViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes CategoryGroupViewModel and binds it's events This method will be called any time a new instance
        /// is created.  
        /// </summary>
        public virtual void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {
            // Groups have no commands to wire, so registering with the manager is the only setup.
            this.CategoryGroupViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A view model was destroyed, allowing you to do any cleaup.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps destroyed view models out of CategoryGroupViewModels.
            this.CategoryGroupViewModelManager.Remove(viewModel);
        }
    }
}
