/*
 * Base view for MainMenuRootViewModel. Bind first runs ViewBase's binding and then, only if
 * _BindScreens is true, hands the Screens collection to BindToViewCollection along with three
 * virtual hooks. ScreensCreateView builds each child view, and ScreensAdded and ScreensRemoved are
 * empty here so a subclass can react as views come and go. The collection is read from the view
 * model, so that view model must already be bound.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.Serialization;

namespace MatchThree
{
    /// <summary>
    /// Base view for the main-menu root. Bind mirrors the Screens collection as the child views
    /// under _ScreensParent; with _ScreensViewFirst the screen views already placed there supply
    /// the collection.
    /// </summary>
    public class MainMenuRootViewBase : ViewBase
    {
        public override string DefaultIdentifier
        {
            get
            {
                return "MainMenuRoot";
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(MainMenuRootViewModel);
            }
        }

        public MainMenuRootViewModel MainMenuRoot
        {
            get
            {
                // The as cast yields null instead of throwing when the bound object is not a
                // MainMenuRootViewModel, so callers see null in that case.
                return this.ViewModelObject as MainMenuRootViewModel;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        [UFToggleGroup("Screens"), HideInInspector]
        public bool _BindScreens = true;

        [SerializeField, FormerlySerializedAs("_Screensparent"), UFGroup("Screens"), HideInInspector]
        protected Transform _ScreensParent;

        [SerializeField, FormerlySerializedAs("_ScreensviewFirst"), UFGroup("Screens"), HideInInspector]
        protected bool _ScreensViewFirst;

        public override void Bind()
        {
            base.Bind();
            // When _BindScreens is false, child views are neither created nor removed as Screens
            // changes.
            if (_BindScreens)
            {
                // MainMenuRoot.Screens is null until MainMenuRootViewModelBase.Bind has created
                // it, so the view model has to be bound before this call.
                this.BindToViewCollection<SubScreenViewModel>(this.MainMenuRoot.Screens, this.ScreensCreateView, this.ScreensAdded, this.ScreensRemoved, _ScreensParent, _ScreensViewFirst);
            }
        }

        public virtual ViewBase ScreensCreateView(ViewModel viewModel)
        {
            // This delegates to InstantiateView with the given screen view model; override it to
            // build the child view another way.
            return InstantiateView(viewModel);
        }

        public virtual void ScreensAdded(ViewBase view)
        {
        }

        public virtual void ScreensRemoved(ViewBase view)
        {
        }
    }
}
