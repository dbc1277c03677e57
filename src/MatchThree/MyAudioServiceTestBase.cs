/*
 * View base bound to MyAudioServiceTestViewModel. It keeps ViewBase's default identifier and adds
 * no bindings, so InitializeViewModel and Bind only forward to the base.
 */
using System;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// View base of the audio service test panel.
    /// </summary>
    public class MyAudioServiceTestBase : ViewBase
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
                return typeof(MyAudioServiceTestViewModel);
            }
        }

        public MyAudioServiceTestViewModel MyAudioServiceTest
        {
            get
            {
                // Unlike an as cast, this cast throws InvalidCastException when the bound object
                // is another view-model type.
                return (MyAudioServiceTestViewModel)ViewModelObject;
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
