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
using MatchThree;
using MatchThree;
using UnityEngine.EventSystems;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Command carrying an int argument; its handler passes it to GameRoot_PlayEndless and then
    /// publishes the command.
    /// </summary>
    public class GameRoot_PlayEndlessCommand : uFrame.MVVM.ViewModelCommand
    {
        private int _Argument;
        
        public int Argument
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
    /// Command carrying a bool argument; its handler passes it to GameRoot_ContinueSave and then
    /// publishes the command.
    /// </summary>
    public class GameRoot_ContinueSaveCommand : uFrame.MVVM.ViewModelCommand
    {
        private bool _Argument;
        
        public bool Argument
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
    /// Command carrying the skill view-model being used; its handler passes it to GameRoot_UseSkill
    /// and does not publish it.
    /// </summary>
    public class GameRoot_UseSkillCommand : uFrame.MVVM.ViewModelCommand
    {
        private SkillBaseViewModel _Argument;
        
        public SkillBaseViewModel Argument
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
    /// Command with no argument, routed to GameRoot_Play.
    /// </summary>
    public class GameRoot_PlayCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
namespace MatchThree
{
    /// <summary>
    /// Command carrying the points to add; its handler passes them to GameRoot_Scoring.
    /// </summary>
    public class GameRoot_ScoringCommand : uFrame.MVVM.ViewModelCommand
    {
        private int _Argument;
        
        public int Argument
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
    /// This class is a workspace controller for working with the GameRootBaseViewModel and GameRoot elements
    /// </summary>
    public class GameRootBaseControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Filled through the Inject attribute; InitializeGameRootBase and DisposingViewModel both
        /// dereference it, so it must be injected before any view-model is created.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _GameRootBaseViewModelManager;
        /// <summary>
        /// The default constructor
        /// </summary>
        public GameRootBaseControllerBase()
        {
        }
        /// <summary>
        /// Gets or sets a IViewModelManager
        /// </summary>
        [uFrame.IOC.Inject("GameRootBase")]
        public uFrame.MVVM.IViewModelManager GameRootBaseViewModelManager
        {
             get
             {
                 return _GameRootBaseViewModelManager;
             }
             set
             {
                 _GameRootBaseViewModelManager = value;
             }
        }
        /// <summary>
        /// Filters the manager's entries by type and is evaluated again on each enumeration, so it
        /// reflects view-models added or removed since the last read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GameRootBaseViewModel> GameRootBaseViewModels
        {
            get
            {
                return GameRootBaseViewModelManager.OfType<GameRootBaseViewModel>();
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
            // Base initialization runs first, before the commands are bound.
            base.Initialize(viewModel);
            // The cast throws if this controller is asked to initialize a view-model of another
            // type.
            InitializeGameRootBase(((MatchThree.GameRootBaseViewModel)(viewModel)));
        }
        /// <summary>
        /// Creates a GameRootBase view model
        /// </summary>
        public virtual MatchThree.GameRootBaseViewModel CreateGameRootBase()
        {
            // Each call uses a new GUID string as the identifier, so every call yields a distinct
            // view-model.
            return ((MatchThree.GameRootBaseViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        /// <summary>
        /// Creates the empty view model instance for this controller.  This view model is not spawned.
        /// </summary>
        /// <returns>uFrame.MVVM.ViewModel</returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view-model is given this controller's event aggregator.
            return new MatchThree.GameRootBaseViewModel(this.EventAggregator);
        }
        /// <summary>
        /// Initializes the GameRootBaseViewModel commands bindings.
        /// </summary>
        /// <param name="viewModel">
        /// The GameRootBaseViewModel to setup CommandBindings for
        /// </param>
        public virtual void InitializeGameRootBase(MatchThree.GameRootBaseViewModel viewModel)
        {
            // Each Action is assigned, not added to, so every command has exactly one handler per
            // view-model.
            viewModel.GameRoot_Start.Action = new System.Action<MatchThree.GameRoot_StartCommand>(GameRoot_StartHandler);
            viewModel.GameRoot_Replay.Action = new System.Action<MatchThree.GameRoot_ReplayCommand>(GameRoot_ReplayHandler);
            viewModel.GameRoot_Clear.Action = new System.Action<MatchThree.GameRoot_ClearCommand>(GameRoot_ClearHandler);
            viewModel.GameRoot_Hint.Action = new System.Action<MatchThree.GameRoot_HintCommand>(GameRoot_HintHandler);
            viewModel.GameRoot_Pause.Action = new System.Action<MatchThree.GameRoot_PauseCommand>(GameRoot_PauseHandler);
            viewModel.GameRoot_Resume.Action = new System.Action<MatchThree.GameRoot_ResumeCommand>(GameRoot_ResumeHandler);
            viewModel.GR_PlayACateGroup.Action = new System.Action<MatchThree.GR_PlayACateGroupCommand>(GR_PlayACateGroupHandler);
            viewModel.GameRoot_GameEnd.Action = new System.Action<MatchThree.GameRoot_GameEndCommand>(GameRoot_GameEndHandler);
            viewModel.GameRoot_ClearData.Action = new System.Action<MatchThree.GameRoot_ClearDataCommand>(GameRoot_ClearDataHandler);
            viewModel.GameRoot_PlayNext.Action = new System.Action<MatchThree.GameRoot_PlayNextCommand>(GameRoot_PlayNextHandler);
            viewModel.GameRoot_PlayPrevious.Action = new System.Action<MatchThree.GameRoot_PlayPreviousCommand>(GameRoot_PlayPreviousHandler);
            viewModel.GameRoot_Undo.Action = new System.Action<MatchThree.GameRoot_UndoCommand>(GameRoot_UndoHandler);
            viewModel.GameRoot_PlayEndless.Action = new System.Action<MatchThree.GameRoot_PlayEndlessCommand>(GameRoot_PlayEndlessHandler);
            viewModel.GameRoot_ContinueSave.Action = new System.Action<MatchThree.GameRoot_ContinueSaveCommand>(GameRoot_ContinueSaveHandler);
            viewModel.GameRoot_UseSkill.Action = new System.Action<MatchThree.GameRoot_UseSkillCommand>(GameRoot_UseSkillHandler);
            viewModel.GameRoot_Play.Action = new System.Action<MatchThree.GameRoot_PlayCommand>(GameRoot_PlayHandler);
            viewModel.GameRoot_Scoring.Action = new System.Action<MatchThree.GameRoot_ScoringCommand>(GameRoot_ScoringHandler);
            // Registration comes after all commands are bound, so anything enumerating
            // GameRootBaseViewModels sees a fully wired view-model.
            GameRootBaseViewModelManager.Add(viewModel);
        }
        /// <summary>
        ///  This is called directly before destroying a ViewModel.  * Force destruction of binding handlers will be fired immediately following the execution of this method.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Mirrors the Add in InitializeGameRootBase, so GameRootBaseViewModels holds only
            // view-models that have not been disposed.
            GameRootBaseViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Handles the action of the Replay command
        ///  This is the delegate implementation of a ICommand<GameRoot_ReplayCommand> command
        /// </summary>
        public virtual void GameRoot_Replay(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Clear command
        ///  This is the delegate implementation of a ICommand<GameRoot_ClearCommand> command
        /// </summary>
        public virtual void GameRoot_Clear(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Hint command
        ///  This is the delegate implementation of a ICommand<GameRoot_HintCommand> command
        /// </summary>
        public virtual void GameRoot_Hint(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Pause command
        ///  This is the delegate implementation of a ICommand<GameRoot_PauseCommand> command
        /// </summary>
        public virtual void GameRoot_Pause(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Resume command
        ///  This is the delegate implementation of a ICommand<GameRoot_ResumeCommand> command
        /// </summary>
        public virtual void GameRoot_Resume(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the ClearData command
        ///  This is the delegate implementation of a ICommand<GameRoot_ClearDataCommand> command
        /// </summary>
        public virtual void GameRoot_ClearData(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the PlayNext command
        ///  This is the delegate implementation of a ICommand<GameRoot_PlayNextCommand> command
        /// </summary>
        public virtual void GameRoot_PlayNext(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the PlayPrevious command
        ///  This is the delegate implementation of a ICommand<GameRoot_PlayPreviousCommand> command
        /// </summary>
        public virtual void GameRoot_PlayPrevious(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Undo command
        ///  This is the delegate implementation of a ICommand<GameRoot_UndoCommand> command
        /// </summary>
        public virtual void GameRoot_Undo(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// Handles the action of the Play command
        ///  This is the delegate implementation of a ICommand<GameRoot_PlayCommand> command
        /// </summary>
        public virtual void GameRoot_Play(MatchThree.GameRootBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// This method is used by the GameRoot_Start command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_StartHandler(MatchThree.GameRoot_StartCommand command)
        {
            // The sender is cast with "as", so a sender of another type reaches the override as
            // null instead of throwing.
            this.GameRoot_Start((command.Sender as GameRootBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This method is used by the GameRoot_Replay command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ReplayHandler(MatchThree.GameRoot_ReplayCommand command)
        {
            // Commands without an argument pass only the sender view-model.
            this.GameRoot_Replay((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Clear command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ClearHandler(MatchThree.GameRoot_ClearCommand command)
        {
            this.GameRoot_Clear((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Hint command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_HintHandler(MatchThree.GameRoot_HintCommand command)
        {
            this.GameRoot_Hint((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Pause command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_PauseHandler(MatchThree.GameRoot_PauseCommand command)
        {
            this.GameRoot_Pause((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Resume command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ResumeHandler(MatchThree.GameRoot_ResumeCommand command)
        {
            this.GameRoot_Resume((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GR_PlayACateGroup command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GR_PlayACateGroupHandler(MatchThree.GR_PlayACateGroupCommand command)
        {
            // The CategoryGroup is passed unchanged; the override checks it before anything is
            // published.
            this.GR_PlayACateGroup((command.Sender as GameRootBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This method is used by the GameRoot_GameEnd command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_GameEndHandler(MatchThree.GameRoot_GameEndCommand command)
        {
            // The GameResult argument is passed unchanged to the override.
            this.GameRoot_GameEnd((command.Sender as GameRootBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This method is used by the GameRoot_ClearData command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ClearDataHandler(MatchThree.GameRoot_ClearDataCommand command)
        {
            this.GameRoot_ClearData((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_PlayNext command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_PlayNextHandler(MatchThree.GameRoot_PlayNextCommand command)
        {
            this.GameRoot_PlayNext((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_PlayPrevious command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_PlayPreviousHandler(MatchThree.GameRoot_PlayPreviousCommand command)
        {
            this.GameRoot_PlayPrevious((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Undo command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_UndoHandler(MatchThree.GameRoot_UndoCommand command)
        {
            this.GameRoot_Undo((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_PlayEndless command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_PlayEndlessHandler(MatchThree.GameRoot_PlayEndlessCommand command)
        {
            // The override runs before the command is published.
            this.GameRoot_PlayEndless((command.Sender as GameRootBaseViewModel), command.Argument);
            // Publishing after the override means subscribers see whatever state the override has
            // already set.
            this.Publish(command);
        }
        /// <summary>
        /// This method is used by the GameRoot_ContinueSave command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ContinueSaveHandler(MatchThree.GameRoot_ContinueSaveCommand command)
        {
            // The override runs before the command is published.
            this.GameRoot_ContinueSave((command.Sender as GameRootBaseViewModel), command.Argument);
            // Same order as PlayEndless: override first, then publish.
            this.Publish(command);
        }
        /// <summary>
        /// This method is used by the GameRoot_UseSkill command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_UseSkillHandler(MatchThree.GameRoot_UseSkillCommand command)
        {
            // Unlike PlayEndless and ContinueSave, this command is not published, so only the
            // override sees skill use.
            this.GameRoot_UseSkill((command.Sender as GameRootBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This method is used by the GameRoot_Play command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_PlayHandler(MatchThree.GameRoot_PlayCommand command)
        {
            this.GameRoot_Play((command.Sender as GameRootBaseViewModel));
        }
        /// <summary>
        /// This method is used by the GameRoot_Scoring command on the GameRootBaseViewModel
        /// </summary>
        public virtual void GameRoot_ScoringHandler(MatchThree.GameRoot_ScoringCommand command)
        {
            // The argument is a score delta; the override adds it to both Score and TotalScore.
            this.GameRoot_Scoring((command.Sender as GameRootBaseViewModel), command.Argument);
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_StartCommand> command
        /// </summary>
        public virtual void GameRoot_Start(MatchThree.GameRootBaseViewModel viewModel, GameSaveBase arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GR_PlayACateGroupCommand> command
        /// </summary>
        public virtual void GR_PlayACateGroup(MatchThree.GameRootBaseViewModel viewModel, CategoryGroup arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_GameEndCommand> command
        /// </summary>
        public virtual void GameRoot_GameEnd(MatchThree.GameRootBaseViewModel viewModel, GameResult arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_PlayEndlessCommand> command
        /// </summary>
        public virtual void GameRoot_PlayEndless(MatchThree.GameRootBaseViewModel viewModel, int arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_ContinueSaveCommand> command
        /// </summary>
        public virtual void GameRoot_ContinueSave(MatchThree.GameRootBaseViewModel viewModel, bool arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_UseSkillCommand> command
        /// </summary>
        public virtual void GameRoot_UseSkill(MatchThree.GameRootBaseViewModel viewModel, MatchThree.SkillBaseViewModel arg)
        {
        }
        /// <summary>
        /// This is the delegate implementation of a ICommand<GameRoot_ScoringCommand> command
        /// </summary>
        public virtual void GameRoot_Scoring(MatchThree.GameRootBaseViewModel viewModel, int arg)
        {
        }
    }
}
