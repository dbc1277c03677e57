/*
 * Base view for SubScreenViewModel. InitializeViewModel copies the serialized IsActive flag into
 * the model. Bind wires the model's IsActive changes to IsActiveChanged and the Home and Back
 * buttons to the model's commands, each gated by its own toggle. The Execute methods push Home or
 * Back commands into the model with Sender set to this view's model.
 */
using System;
using ModestTree;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using MatchThree;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Databinding;
using MatchThree;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine.Serialization;

namespace MatchThree
{
    public class SubScreenViewBase : global::uFrame.MVVM.ViewBase
    {
        
        /// <summary>
        /// Initial value only; it is copied into the view model once, in InitializeViewModel.
        /// </summary>
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _IsActive;
        
        /// <summary>
        /// Gets or sets the IsActiveOnlyWhenChanged for this SubScreenView       public  or protected.
        /// </summary>
        [UFGroup("IsActive"), 
        SerializeField, 
        FormerlySerializedAs("_IsActiveonlyWhenChanged"), 
        HideInInspector]
        protected bool _IsActiveOnlyWhenChanged;
        
        /// <summary>
        /// Gets or sets the Homebutton for this SubScreenView       public  or protected.
        /// </summary>
        [UFGroup("Home"), 
        SerializeField, 
        FormerlySerializedAs("_Homebutton"), 
        HideInInspector]
        protected UnityEngine.UI.Button _HomeButton;
        
        /// <summary>
        /// Gets or sets the Backbutton for this SubScreenView       public  or protected.
        /// </summary>
        [UFGroup("Back"), 
        SerializeField, 
        FormerlySerializedAs("_Backbutton"), 
        HideInInspector]
        protected UnityEngine.UI.Button _BackButton;
        
        /// <summary>
        /// The three toggles default to true; clearing one makes Bind skip that binding.
        /// </summary>
        [UFToggleGroup("IsActive"), HideInInspector]
        public bool _BindIsActive = true;
        
        [UFToggleGroup("Home"), HideInInspector]
        public bool _BindHome = true;
        
        [UFToggleGroup("Back"), HideInInspector]
        public bool _BindBack = true;
        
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
                return typeof(global::MatchThree.SubScreenViewModel);
            }
        }
        
        public global::MatchThree.SubScreenViewModel SubScreen
        {
            get
            {
                // A direct cast, so it throws InvalidCastException when the bound model is not a
                // SubScreenViewModel.
                return ((global::MatchThree.SubScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(global::uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = ((global::MatchThree.SubScreenViewModel)(model));
            viewModel.IsActive = this._IsActive;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (_BindIsActive)
            {
                // IsActiveChanged receives the IsActive values; _IsActiveOnlyWhenChanged is passed
                // as BindProperty's third argument.
                this.BindProperty(SubScreen.IsActiveProperty, IsActiveChanged, this._IsActiveOnlyWhenChanged);
            }
            if (_BindHome)
            {
                // Button clicks go through the model's Home command, the same path as ExecuteHome.
                this.BindButtonToCommand(this._HomeButton, this.SubScreen.Home);
            }
            if (_BindBack)
            {
                this.BindButtonToCommand(this._BackButton, this.SubScreen.Back);
            }
        }
        
        /// <summary>
        /// This virtual method is called when IsActive Changes
        /// </summary>
        public virtual void IsActiveChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Executes the Home command
        /// </summary>
        public virtual void ExecuteHome()
        {
            // Builds a new command on each call, with the subscreen model as Sender.
            SubScreen.Home.OnNext(new HomeCommand(){Sender = SubScreen});
        }
        
        /// <summary>
        /// Executes the Back command
        /// </summary>
        public virtual void ExecuteBack()
        {
            SubScreen.Back.OnNext(new BackCommand(){Sender = SubScreen});
        }
        
        /// <summary>
        /// Executes the Home command
        /// </summary>
        public virtual void ExecuteHome(HomeCommand command)
        {
			// Overwrites any Sender the caller set, so the command always reports this view's
			// model.
			command.Sender = SubScreen;
            SubScreen.Home.OnNext(command);
        }
        
        /// <summary>
        /// Executes the Back command
        /// </summary>
        public virtual void ExecuteBack(BackCommand command)
        {
			// Like ExecuteHome(HomeCommand), this replaces any Sender the caller set before
			// pushing the command.
			command.Sender = SubScreen;
            SubScreen.Back.OnNext(command);
        }
    }
}
