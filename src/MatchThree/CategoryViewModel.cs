/*
 * Extends the generated category view model with the rule that computes its displayed name.
 */
namespace MatchThree

{
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public partial class CategoryViewModel : CategoryViewModelBase
    {
        
        public CategoryViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public override string ComputeCategoryName()
        {
            // A missing descriptor yields an empty name rather than null.
            return Descriptor != null ? Descriptor.CategoryName : string.Empty;
        }
    }
}
