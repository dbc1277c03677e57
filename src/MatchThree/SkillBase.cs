using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MatchThree;
using UnityEngine.EventSystems;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Command with no argument, raised by a skill; its handler publishes it after the override
    /// runs.
    /// </summary>
    public class GameRoot_SkillUseCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
namespace MatchThree
{
    /// <summary>
    /// This class is a workspace controller for working with the SkillBaseViewModel and Skill elements
    /// </summary>
    public class SkillBaseControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Filled through the Inject attribute; InitializeSkillBase and DisposingViewModel
        /// dereference it.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _SkillBaseViewModelManager;
        /// <summary>
        /// The default constructor
        /// </summary>
        public SkillBaseControllerBase()
        {
        }
        /// <summary>
        /// Gets or sets a IViewModelManager
        /// </summary>
        [uFrame.IOC.Inject("SkillBase")]
        public uFrame.MVVM.IViewModelManager SkillBaseViewModelManager
        {
             get
             {
                 return _SkillBaseViewModelManager;
             }
             set
             {
                 _SkillBaseViewModelManager = value;
             }
        }
        public System.Collections.Generic.IEnumerable<SkillBaseViewModel> SkillBaseViewModels
        {
            get
            {
                return SkillBaseViewModelManager.OfType<SkillBaseViewModel>();
            }
        }
        
        /// <summary>
        /// A place for one-time setup to take place for the controller.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        /// <summary>
        /// This method allows the controller the opportunity to do any initialization on a the view-model itself. This is called immediately after the ViewModel is created (after dependencies and ICommands are injected onto view-model).
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view-model of another type is passed.
            InitializeSkillBase(((MatchThree.SkillBaseViewModel)(viewModel)));
        }
        /// <summary>
        /// Creates a SkillBase view model
        /// </summary>
        public virtual MatchThree.SkillBaseViewModel CreateSkillBase()
        {
            // A new GUID string per call gives each skill view-model a distinct identifier.
            return ((MatchThree.SkillBaseViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        /// <summary>
        /// Creates the empty view model instance for this controller.  This view model is not spawned.
        /// </summary>
        /// <returns>uFrame.MVVM.ViewModel</returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MatchThree.SkillBaseViewModel(this.EventAggregator);
        }
        /// <summary>
        /// Initializes the SkillBaseViewModel commands bindings.
        /// </summary>
        /// <param name="viewModel">
        /// The SkillBaseViewModel to setup CommandBindings for
        /// </param>
        public virtual void InitializeSkillBase(MatchThree.SkillBaseViewModel viewModel)
        {
            // GameRootBaseController also subscribes to this command on every skill added to its
            // Skills list and forwards it as GameRoot_UseSkill.
            viewModel.GameRoot_SkillUse.Action = new System.Action<MatchThree.GameRoot_SkillUseCommand>(GameRoot_SkillUseHandler);
            // Registered only after the command is bound.
            SkillBaseViewModelManager.Add(viewModel);
        }
        /// <summary>
        ///  This is called directly before destroying a ViewModel.  * Force destruction of binding handlers will be fired immediately following the execution of this method.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Mirrors the Add in InitializeSkillBase.
            SkillBaseViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Handles the action of the GameRoot_SkillUse command
        ///  This is the delegate implementation of a ICommand<GameRoot_SkillUseCommand> command
        /// </summary>
        public virtual void GameRoot_SkillUse(MatchThree.SkillBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// This method is used by the GameRoot_SkillUse command on the SkillBaseViewModel
        /// </summary>
        public virtual void GameRoot_SkillUseHandler(MatchThree.GameRoot_SkillUseCommand command)
        {
            this.GameRoot_SkillUse((command.Sender as SkillBaseViewModel));
            // Published after the override, with the skill as Sender.
            this.Publish(command);
        }
    }
}
