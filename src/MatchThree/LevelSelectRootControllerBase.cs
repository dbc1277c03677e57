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
    /// This class provides the base class functionality for the LevelSelectRoot controller - it is recommended you do not modify this class, instead modify the derrived class LevelSelectRootController.
    /// </summary>
    public class LevelSelectRootControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// This property is a reference to a collection which contains all LevelSelectRootViewModel instances.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _LevelSelectRootViewModelManager;
        
        /// <summary>
        /// This property provides an instance of LevelSelectRootViewModel which you can use to set data on / bind to.
        /// </summary>
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        /// <summary>
        /// This property is here to make it easier to debug / view all instances in this controller
        /// </summary>
        public IEnumerable<LevelSelectRootViewModel> LevelSelectRootViewModels
        {
            get
            {
                // Filters by type, so only LevelSelectRootViewModel instances are listed; the
                // manager must be injected before this is read.
                return LevelSelectRootViewModelManager.OfType<LevelSelectRootViewModel>();
            }
        }
        
        /// <summary>
        /// This property is a reference to a collection which contains all LevelSelectRootViewModel instances.
        /// </summary>
        [uFrame.IOC.Inject("LevelSelectRoot")]
        public uFrame.MVVM.IViewModelManager LevelSelectRootViewModelManager
        {
            get
            {
                // Set by the container under the "LevelSelectRoot" key; null until injection has
                // run.
                return this._LevelSelectRootViewModelManager;
            }
            set
            {
                this._LevelSelectRootViewModelManager = value;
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
            // The cast requires a LevelSelectRootViewModel; any other view model type throws
            // InvalidCastException here.
            this.InitializeLevelSelectRoot(((LevelSelectRootViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Factory method that will create a LevelSelectRootViewModel with all the required events registered
        ///  
        /// </summary>
        public virtual LevelSelectRootViewModel CreateLevelSelectRoot()
        {
            // Each view model gets a new GUID string as its identifier, so created instances do
            // not share one.
            return ((LevelSelectRootViewModel)(base.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an unregisteres LevelSelectRootViewModel, not normally used since it does not contain any registered events.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Skips InitializeLevelSelectRoot, so InitCategories has no action and the instance is
            // not added to the manager.
            return new LevelSelectRootViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes LevelSelectRootViewModel and binds it's events 
        ///  
        /// </summary>
        public virtual void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            // The command must have its action assigned before it is executed, or nothing handles
            // it.
            viewModel.InitCategories.Action = new System.Action<InitCategoriesCommand>(this.InitCategoriesHandler);
            // Adding to the manager is what makes the instance appear in
            // LevelSelectRootViewModels.
            this.LevelSelectRootViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A view model was destroyed, allowing you to do any cleaup.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps destroyed view models out of LevelSelectRootViewModels.
            this.LevelSelectRootViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This method can be implemented in the partial controller
        /// 
        /// Note:The the sender of this command can be safely cast to LevelSelectRootViewModel
        /// 
        /// </summary>
        public virtual void InitCategories(LevelSelectRootViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Mapped to InitCategoriesCommand Command 
        ///  
        /// </summary>
        public virtual void InitCategoriesHandler(InitCategoriesCommand command)
        {
            // The as-cast yields null for a sender of another type, so overrides of InitCategories
            // must allow a null argument.
            this.InitCategories(command.Sender as LevelSelectRootViewModel);
        }
    }
}
