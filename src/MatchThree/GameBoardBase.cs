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
    /// Command carrying the save the board is initialized from; its handler passes it to GB_Init.
    /// </summary>
    public class GB_InitCommand : uFrame.MVVM.ViewModelCommand
    {
        private GameSaveBase _Argument;
        
        public GameSaveBase Argument
        {
            get
            {
                return _Argument;
            }
            set
            {
                _Argument = value;
            }
        }
    }
}
namespace MatchThree
{
    /// <summary>
    /// Command with no argument, routed to GB_DoUndo.
    /// </summary>
    public class GB_DoUndoCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
namespace MatchThree
{
    /// <summary>
    /// This class is a workspace controller for working with the GameBoardBaseViewModel and GameBoard elements
    /// </summary>
    public class GameBoardBaseControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Filled through the Inject attribute; InitializeGameBoardBase and DisposingViewModel
        /// dereference it, so it must be injected first.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _GameBoardBaseViewModelManager;
        /// <summary>
        /// The default constructor
        /// </summary>
        public GameBoardBaseControllerBase()
        {
        }
        /// <summary>
        /// Gets or sets a IViewModelManager
        /// </summary>
        [uFrame.IOC.Inject("GameBoardBase")]
        public uFrame.MVVM.IViewModelManager GameBoardBaseViewModelManager
        {
             get
             {
                 return _GameBoardBaseViewModelManager;
             }
             set
             {
                 _GameBoardBaseViewModelManager = value;
             }
        }
        public System.Collections.Generic.IEnumerable<GameBoardBaseViewModel> GameBoardBaseViewModels
        {
            get
            {
                // Evaluated again on each enumeration and skips entries of other types.
                return GameBoardBaseViewModelManager.OfType<GameBoardBaseViewModel>();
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
            InitializeGameBoardBase(((MatchThree.GameBoardBaseViewModel)(viewModel)));
        }
        /// <summary>
        /// Creates a GameBoardBase view model
        /// </summary>
        public virtual MatchThree.GameBoardBaseViewModel CreateGameBoardBase()
        {
            // A new GUID string per call gives each board view-model a distinct identifier.
            return ((MatchThree.GameBoardBaseViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        /// <summary>
        /// Creates the empty view model instance for this controller.  This view model is not spawned.
        /// </summary>
        /// <returns>uFrame.MVVM.ViewModel</returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view-model is given this controller's event aggregator.
            return new MatchThree.GameBoardBaseViewModel(this.EventAggregator);
        }
        /// <summary>
        /// Initializes the GameBoardBaseViewModel commands bindings.
        /// </summary>
        /// <param name="viewModel">
        /// The GameBoardBaseViewModel to setup CommandBindings for
        /// </param>
        public virtual void InitializeGameBoardBase(MatchThree.GameBoardBaseViewModel viewModel)
        {
            viewModel.GB_Init.Action = new System.Action<MatchThree.GB_InitCommand>(GB_InitHandler);
            viewModel.GB_Clear.Action = new System.Action<MatchThree.GB_ClearCommand>(GB_ClearHandler);
            viewModel.GB_DoHint.Action = new System.Action<MatchThree.GB_DoHintCommand>(GB_DoHintHandler);
            viewModel.GB_Win.Action = new System.Action<MatchThree.GB_WinCommand>(GB_WinHandler);
            viewModel.GB_Lose.Action = new System.Action<MatchThree.GB_LoseCommand>(GB_LoseHandler);
            viewModel.GB_DoUndo.Action = new System.Action<MatchThree.GB_DoUndoCommand>(GB_DoUndoHandler);
            // Registered only after all six commands are bound.
            GameBoardBaseViewModelManager.Add(viewModel);
        }
        /// <summary>
        ///  This is called directly before destroying a ViewModel.  * Force destruction of binding handlers will be fired immediately following the execution of this method.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Mirrors the Add in InitializeGameBoardBase.
            GameBoardBaseViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Handles the action of the GB_Clear command
        ///  This is the delegate implementation of a ICommand<GB_ClearCommand> command
        /// </summary>
        public virtual void GB_Clear(MatchThree.GameBoardBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the GB_DoHint command
        ///  This is the delegate implementation of a ICommand<GB_DoHintCommand> command
        /// </summary>
        public virtual void GB_DoHint(MatchThree.GameBoardBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the GB_Win command
        ///  This is the delegate implementation of a ICommand<GB_WinCommand> command
        /// </summary>
        public virtual void GB_Win(MatchThree.GameBoardBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the GB_Lose command
        ///  This is the delegate implementation of a ICommand<GB_LoseCommand> command
        /// </summary>
        public virtual void GB_Lose(MatchThree.GameBoardBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the GB_DoUndo command
        ///  This is the delegate implementation of a ICommand<GB_DoUndoCommand> command
        /// </summary>
        public virtual void GB_DoUndo(MatchThree.GameBoardBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// This method is used by the GB_Init command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_InitHandler(MatchThree.GB_InitCommand command)
        {
            // The sender is cast with "as"; a sender of another type reaches GB_Init as null.
            this.GB_Init((command.Sender as GameBoardBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This method is used by the GB_Clear command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_ClearHandler(MatchThree.GB_ClearCommand command)
        {
            this.GB_Clear((command.Sender as GameBoardBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GB_DoHint command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_DoHintHandler(MatchThree.GB_DoHintCommand command)
        {
            this.GB_DoHint((command.Sender as GameBoardBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GB_Win command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_WinHandler(MatchThree.GB_WinCommand command)
        {
            // The override runs before the command is published.
            this.GB_Win((command.Sender as GameBoardBaseViewModel));
            // GameRootBaseController only reacts to this command when Sender equals its own Board,
            // so the sender must stay the board view-model.
            this.Publish(command);
        }
        /// <summary>
        /// This method is used by the GB_Lose command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_LoseHandler(MatchThree.GB_LoseCommand command)
        {
            this.GB_Lose((command.Sender as GameBoardBaseViewModel));
            // Published after GB_Lose, with the same Sender filter applied by
            // GameRootBaseController.
            this.Publish(command);
        }
        /// <summary>
        /// This method is used by the GB_DoUndo command on the GameBoardBaseViewModel
        /// </summary>
        public virtual void GB_DoUndoHandler(MatchThree.GB_DoUndoCommand command)
        {
            // Not published, so only the GB_DoUndo override handles undo.
            this.GB_DoUndo((command.Sender as GameBoardBaseViewModel));
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GB_InitCommand> command
        /// </summary>
        public virtual void GB_Init(MatchThree.GameBoardBaseViewModel viewModel, GameSaveBase arg)
        {
        }
    }
}
