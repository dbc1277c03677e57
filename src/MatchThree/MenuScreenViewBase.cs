/*
 * Inspector-facing base for the menu screen that binds to MenuScreenViewModel. After the base
 * initialization, it copies the serialized sound and music flags into the view model.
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
    public class MenuScreenViewBase : SubScreenView
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _SoundEnable;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public bool _MusicEnable;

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
                return typeof (MenuScreenViewModel);
            }
        }

        public MenuScreenViewModel MenuScreen
        {
            get
            {
                // A direct cast, so it throws InvalidCastException if ViewModelObject is a
                // different view model type.
                return (MenuScreenViewModel) ViewModelObject;
            }
        }

        /// <summary>
        /// The base initialization runs first. The two flags then overwrite the model's SoundEnable
        /// and MusicEnable, so the inspector values win over the model's initial values.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (MenuScreenViewModel) model;
            viewModel.SoundEnable = this._SoundEnable;
            viewModel.MusicEnable = this._MusicEnable;
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
