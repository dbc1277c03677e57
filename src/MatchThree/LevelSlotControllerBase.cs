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
    /// This class provides the base class functionality for the LevelSlot controller - it is recommended you do not modify this class, instead modify the derrived class LevelSlotController.
    /// </summary>
    public class LevelSlotControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// This property is a reference to a collection which contains all LevelSlotViewModel instances.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _LevelSlotViewModelManager;
        
        /// <summary>
        /// This property provides an instance of LevelSelectRootViewModel which you can use to set data on / bind to.
        /// </summary>
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        /// <summary>
        /// This property is here to make it easier to debug / view all instances in this controller
        /// </summary>
        public IEnumerable<LevelSlotViewModel> LevelSlotViewModels
        {
            get
            {
                // Filters by type, so only LevelSlotViewModel instances are listed; the manager
                // must be injected before this is read.
                return LevelSlotViewModelManager.OfType<LevelSlotViewModel>();
            }
        }
        
        /// <summary>
        /// This property is a reference to a collection which contains all LevelSlotViewModel instances.
        /// </summary>
        [uFrame.IOC.Inject("LevelSlot")]
        public uFrame.MVVM.IViewModelManager LevelSlotViewModelManager
        {
            get
            {
                // Set by the container under the "LevelSlot" key; null until injection has run.
                return this._LevelSlotViewModelManager;
            }
            set
            {
                this._LevelSlotViewModelManager = value;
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
                // Injected under the same "LevelSelectRoot" key that the other controllers use.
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
            // The cast requires a LevelSlotViewModel; any other view model type throws
            // InvalidCastException here.
            this.InitializeLevelSlot(((LevelSlotViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Factory method that will create a LevelSlotViewModel with all the required events registered
        ///  
        /// </summary>
        public virtual LevelSlotViewModel CreateLevelSlot()
        {
            // Each view model gets a new GUID string as its identifier.
            return ((LevelSlotViewModel)(base.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an unregisteres LevelSlotViewModel, not normally used since it does not contain any registered events.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Skips InitializeLevelSlot, so neither command has an action and the instance is not
            // in the manager.
            return new LevelSlotViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes LevelSlotViewModel and binds it's events 
        ///  
        /// </summary>
        public virtual void InitializeLevelSlot(LevelSlotViewModel viewModel)
        {
            // Both command actions must be assigned before either command is executed, or it goes
            // unhandled.
            viewModel.UpdateLevelSlotView.Action = new System.Action<UpdateLevelSlotViewCommand>(this.UpdateLevelSlotViewHandler);
            viewModel.LevelSelect.Action = new System.Action<LevelSelectCommand>(this.LevelSelectHandler);
            this.LevelSlotViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// A view model was destroyed, allowing you to do any cleaup.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps destroyed view models out of LevelSlotViewModels.
            this.LevelSlotViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This method can be implemented in the partial controller
        /// 
        /// Note:The the sender of this command can be safely cast to LevelSlotViewModel
        /// 
        /// </summary>
        public virtual void UpdateLevelSlotView(LevelSlotViewModel viewModel)
        {
        }
        
        /// <summary>
        /// This method can be implemented in the partial controller
        /// 
        /// Note:The the sender of this command can be safely cast to LevelSlotViewModel
        /// 
        /// </summary>
        public virtual void LevelSelect(LevelSlotViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Mapped to UpdateLevelSlotViewCommand Command 
        ///  
        /// </summary>
        public virtual void UpdateLevelSlotViewHandler(UpdateLevelSlotViewCommand command)
        {
            // The as-cast yields null for a sender of another type, so overrides must allow a null
            // argument.
            this.UpdateLevelSlotView(command.Sender as LevelSlotViewModel);
        }
        
        /// <summary>
        /// Mapped to LevelSelectCommand Command 
        ///  
        /// </summary>
        public virtual void LevelSelectHandler(LevelSelectCommand command)
        {
            this.LevelSelect(command.Sender as LevelSlotViewModel);
            // Published only after LevelSelect returns, so subscribers to LevelSelectCommand see
            // the state this controller leaves.
            this.Publish(command);
        }
    }
}
