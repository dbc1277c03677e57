using uFrame.Kernel;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using Invert.Core.GraphDesigner;
using Invert.uFrame.Code;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// 
    ///             Extend this class to add functionality to the CategoryController component
    ///             
    /// </summary>
    public class CategoryController : CategoryControllerBase
    {
        
        /// <summary>
        /// Calls the generated base handler so the standard category selection still happens.
        /// </summary>
        public override void CategorySelect (CategoryViewModel viewModel)
        {
            base.CategorySelect (viewModel);
        }
        
    }
    
    /// <summary>
    /// 
    ///             Extend this class to add functionality to the CategoryGroupController component
    ///             
    /// </summary>
    public class CategoryGroupController : CategoryGroupControllerBase
    {
        
        /// <summary>
        /// Keeps base setup of the category group before any added logic.
        /// </summary>
        public override void InitializeCategoryGroup (CategoryGroupViewModel viewModel)
        {
            base.InitializeCategoryGroup (viewModel);
        }
        
    }
    
    /// <summary>
    /// 
    ///             Extend this class to add functionality to the LevelSlotController component
    ///             
    /// </summary>
    public class LevelSlotController : LevelSlotControllerBase
    {
        
        /// <summary>
        /// Calls the base handler so level selection keeps its standard behaviour.
        /// </summary>
        public override void LevelSelect (LevelSlotViewModel viewModel)
        {
            base.LevelSelect (viewModel);
        }
        
    }
    
    /// <summary>
    /// 
    ///             Extend this class to add functionality to the PageController component
    ///             
    /// </summary>
    public class PageController : PageControllerBase
    {
        
        /// <summary>
        /// Leaves page setup to the generated base controller.
        /// </summary>
        public override void InitializePage (PageViewModel viewModel)
        {
            base.InitializePage (viewModel);
        }
        
    }
}
