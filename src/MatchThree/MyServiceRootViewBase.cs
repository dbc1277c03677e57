/*
 * Ties this view to MyServiceRootViewModel through the fixed identifier and view model type
 * declared below, and gives that view model back typed as MyServiceRoot; initialization and
 * binding only pass through to ViewBase.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// View base for the shared MyServiceRoot view model, which the service system loader
    /// registers under "MyServiceRoot".
    /// </summary>
    public class MyServiceRootViewBase : ViewBase
    {
        public override string DefaultIdentifier
        {
            get
            {
                return "MyServiceRoot";
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(MyServiceRootViewModel);
            }
        }

        public MyServiceRootViewModel MyServiceRoot
        {
            get
            {
                // The cast gives null while no view model is set, and throws InvalidCastException
                // if ViewModelObject holds another type.
                return (MyServiceRootViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
