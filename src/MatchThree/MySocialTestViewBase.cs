/*
 * Binds the social test panel to MySocialTestViewModel; the view model property casts the bound
 * object, and the identifier, initialization and binding all defer to ViewBase.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// View base of the social service test panel.
    /// </summary>
    public class MySocialTestViewBase : ViewBase
    {
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(MySocialTestViewModel);
            }
        }

        public MySocialTestViewModel MySocialTest
        {
            get
            {
                // A direct cast: a bound object of another type throws InvalidCastException, while
                // null stays null.
                return (MySocialTestViewModel)ViewModelObject;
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
