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
    /// This class provides the base class functionality for the Category controller - it is recommended you do not modify this class, instead modify the derrived class CategoryController.
    /// </summary>
    public class CategoryControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// This property is a reference to a collection which contains all CategoryViewModel instances.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _CategoryViewModelManager;
        
        /// <summary>
        /// This property provides an instance of LevelSelectRootViewModel which you can use to set data on / bind to.
        /// </summary>
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        /// <summary>
        /// This property is here to make it easier to debug / view all instances in this controller
        /// </summary>
        public IEnumerable<CategoryViewModel> CategoryViewModels
        {
            get
            {
                // Filters by type, so only CategoryViewModel instances are listed; the manager
                // must be injected before this is read.
                return CategoryViewModelManager.OfType<CategoryViewModel>();
            }
        }
        
        /// <summary>
        /// This property is a reference to a collection which contains all CategoryViewModel instances.
        /// </summary>
        [uFrame.IOC.Inject("Category")]
        public uFrame.MVVM.IViewModelManager CategoryViewModelManager
        {
            get
            {
                // Set by the container under the "Category" key; null until injection has run.
                return this._CategoryViewModelManager;
            }
            set
            {
                this._CategoryViewModelManager = value;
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
            // The cast requires a CategoryViewModel; any other view model type throws
            // InvalidCastException here.
            this.InitializeCategory(((CategoryViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Factory method that will create a CategoryViewModel with all the required events registered
        /// This view model will be probably be disconnected until later referenced, and because all changes propogate 
        /// immediately you needn't have fear with this. 
        /// </summary>
        public virtual CategoryViewModel CreateCategory()
        {
            // Each view model gets a new GUID string as its identifier.
            return ((CategoryViewModel)(base.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an unregisteres CategoryViewModel, not normally used since it does not contain any registered events.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Skips InitializeCategory, so CategorySelect has no action and the instance is not in
            // the manager.
            return new CategoryViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes CategoryViewModel and binds it's events This method will be called any time a new instance
        /// is created.  
        /// </summary>
        public virtual void InitializeCategory(CategoryViewModel viewModel)
        {
            // The action must be assigned before CategorySelect is executed, or the command goes
            // unhandled.
            viewModel.CategorySelect.Action = new System.Action<CategorySelectCommand>(this.CategorySelectHandler);
            this.CategoryViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A view model was destroyed, allowing you to do any cleaup.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps destroyed view models out of CategoryViewModels.
            this.CategoryViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This method can be implemented in the partial controller
        /// 
        /// Note:The the sender of this command can be safely cast to CategoryViewModel
        /// 
        /// </summary>
        public virtual void CategorySelect(CategoryViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Mapped to CategorySelectCommand Command 
        ///  
        /// </summary>
        public virtual void CategorySelectHandler(CategorySelectCommand command)
        {
            // The as-cast yields null for a sender of another type, so overrides must allow a null
            // argument.
            this.CategorySelect(command.Sender as CategoryViewModel);
            // Published only after CategorySelect returns, so subscribers see the state this
            // controller leaves.
            this.Publish(command);
        }
    }
}
