/*
 * Connects a Unity view to a GameRootBaseViewModel and, further down, a skill view to a
 * SkillBaseViewModel. InitializeViewModel copies fields set in the Inspector into the view model
 * as its starting values. Bind then mirrors the Skills collection into child views and starts a
 * per-frame computation that feeds OnPauseBusy. Every Execute method follows one pattern: it
 * stamps the command's Sender with this view's view model and pushes the command through the
 * matching signal with OnNext, either building a new command or reusing the one passed in. The
 * code here only publishes commands and never handles them.
 */
using MatchThree;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UniRx;
namespace MatchThree {
    // BEGIN PARTIAL ViewClass GameRootViewBase
    public class GameRootViewBaseBase : uFrame.MVVM.ViewBase {
        
        /// <summary>
        /// Cache for the binding component; the GameRootBaseBindUIComponent property fills it on
        /// first use.
        /// </summary>
        [UnityEngine.SerializeField()]
        private GameRootBaseBindUIComponent _GameRootBaseBindUIComponent;
        
        /// <summary>
        /// The hidden fields from here down to _OnPauseBusy each hold a starting value for the
        /// view-model property of the same name. InitializeViewModel copies them once, so changing
        /// a field afterwards does not reach the view model.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _CategoryId;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _LevelId;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public MatchThree.GameState _State;
        
        /// <summary>
        /// Starting play mode; GameRootViewBase later uses PlayMode to choose which object list is
        /// active.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public MatchThree.GamePlayMode _PlayMode;
        
        /// <summary>
        /// A float because it seeds TimeCount, which the view model divides by nLimit to get
        /// fractional progress.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public float _TimeCount;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _MoveCount;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _HintCount;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public LevelBase _LevelDescriptor;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public LimitType _LimitType;
        
        /// <summary>
        /// Together with _LimitType, this seeds the limit that the timer computations use only when
        /// LimitType is Time and the value is positive.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _nLimit;
        
        /// <summary>
        /// Holds a view, not a view model: InitializeViewModel looks up that view's model through
        /// ViewService and keeps it only if it is a GameBoardBaseViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _Board;
        
        /// <summary>
        /// Same lookup as _Board, but kept only if the fetched view model is a SkillBaseViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _CurrentSkill;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _Coin;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _Score;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _TotalScore;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _DisplayScore;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Interactable;
        
        /// <summary>
        /// Only a starting value: once Bind has run, the per-frame stream overwrites OnPauseBusy
        /// with the result of CalculateOnPauseBusy.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _OnPauseBusy;
        
        /// <summary>
        /// When false, Bind skips the Skills collection binding entirely, so no skill views are
        /// created or removed by it.
        /// </summary>
        [UFToggleGroup("Skills")]
        [UnityEngine.HideInInspector()]
        public bool _BindSkills = true;
        
        /// <summary>
        /// Parent transform passed to the collection binding for skill views; FormerlySerializedAs
        /// lets Unity load a value saved under the name _Skillsparent.
        /// </summary>
        [UFGroup("Skills")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Skillsparent")]
        protected UnityEngine.Transform _SkillsParent;
        
        /// <summary>
        /// Passed unchanged as the last argument of BindToViewCollection; FormerlySerializedAs maps
        /// data stored under _SkillsviewFirst.
        /// </summary>
        [UFGroup("Skills")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkillsviewFirst")]
        protected bool _SkillsViewFirst;
        
        /// <summary>
        /// The current OnPauseBusy subscription, kept so ResetOnPauseBusy can dispose it before
        /// subscribing again; without that, each reset would add another stream writing the same
        /// property.
        /// </summary>
        private System.IDisposable _OnPauseBusyDisposable;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The view-model type this view works with; GameRootBase casts to the same type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(GameRootBaseViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast: it throws InvalidCastException if the bound view model is another type, and
        /// returns null while none is bound.
        /// </summary>
        public GameRootBaseViewModel GameRootBase {
            get {
                return (GameRootBaseViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Lazy: EnsureComponent runs only while the cached field is null, and the cached component
        /// is returned from then on.
        /// </summary>
        public virtual GameRootBaseBindUIComponent GameRootBaseBindUIComponent {
            get {
                if ((this._GameRootBaseBindUIComponent == null)) {
                    this._GameRootBaseBindUIComponent = ViewBindings.EnsureComponent<GameRootBaseBindUIComponent>(this.gameObject);
                }
                return this._GameRootBaseBindUIComponent;
            }
        }
        
        /// <summary>
        /// Can be called again to restart the stream. The previous subscription is disposed first,
        /// and DisposeWith(this) also ends the new one together with the view.
        /// </summary>
        public virtual void ResetOnPauseBusy() {
            if ((this._OnPauseBusyDisposable != null)) {
                this._OnPauseBusyDisposable.Dispose();
            }
            this._OnPauseBusyDisposable = this.GetOnPauseBusyObservable().Subscribe(this.GameRootBase.OnPauseBusyProperty).DisposeWith(this);
        }
        
        /// <summary>
        /// Returns false by default; an override supplies the real flag. It is evaluated once per
        /// frame while the stream is subscribed.
        /// </summary>
        protected virtual bool CalculateOnPauseBusy() {
            return false;
        }
        
        /// <summary>
        /// UpdateAsObservable emits once per Update, and each emission becomes a fresh
        /// CalculateOnPauseBusy call; overriding this method replaces the per-frame source
        /// altogether.
        /// </summary>
        protected virtual System.IObservable<bool> GetOnPauseBusyObservable() {
            return this.UpdateAsObservable().Select(p => CalculateOnPauseBusy());
        }
        
        /// <summary>
        /// This method will let you specify what view model instance you want to bind this view to.
        /// uFrame will automatically determine this ideally you will not use this method.  
        /// </summary>
        /// <param name="model">
        /// The view model this view will be bound to. 
        /// </param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            // The base runs first, then every field is copied; GameRootViewBase replaces HintCount
            // after this returns.
            base.InitializeViewModel(model);
            var vModel = ((GameRootBaseViewModel)(model));
            vModel.CategoryId = this._CategoryId;
            vModel.LevelId = this._LevelId;
            vModel.State = this._State;
            vModel.PlayMode = this._PlayMode;
            vModel.TimeCount = this._TimeCount;
            vModel.MoveCount = this._MoveCount;
            vModel.HintCount = this._HintCount;
            vModel.LevelDescriptor = this._LevelDescriptor;
            vModel.LimitType = this._LimitType;
            vModel.nLimit = this._nLimit;
            // The null check keeps FetchViewModel from being called without a view; the as cast
            // leaves Board null when the fetched view model is not a board.
            vModel.Board = this._Board == null ? null : ViewService.FetchViewModel(this._Board) as GameBoardBaseViewModel;
            vModel.CurrentSkill = this._CurrentSkill == null ? null : ViewService.FetchViewModel(this._CurrentSkill) as SkillBaseViewModel;
            vModel.Coin = this._Coin;
            vModel.Score = this._Score;
            vModel.TotalScore = this._TotalScore;
            vModel.DisplayScore = this._DisplayScore;
            vModel.Interactable = this._Interactable;
            vModel.OnPauseBusy = this._OnPauseBusy;
        }
        
        /// <summary>
        /// Skills are bound only when _BindSkills is set, while ResetOnPauseBusy runs on every Bind
        /// and starts the per-frame stream.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindSkills) {
                // The three virtual methods below serve as the create, added and removed callbacks
                // for this binding; _SkillsParent and _SkillsViewFirst are passed through
                // unchanged.
                this.BindToViewCollection(this.GameRootBase.Skills, this.SkillsCreateView, this.SkillsAdded, this.SkillsRemoved, this._SkillsParent, this._SkillsViewFirst);
            }
            this.ResetOnPauseBusy();
        }
        
        /// <summary>
        /// Default factory, open to override; it delegates to InstantiateView.
        /// </summary>
        public virtual uFrame.MVVM.ViewBase SkillsCreateView(uFrame.MVVM.ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks called by the collection binding, where subclasses add per-view setup or
        /// teardown; GameRootViewBase overrides SkillsAdded.
        /// </summary>
        public virtual void SkillsAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void SkillsRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        /// <summary>
        /// Parameterless form: builds a new command, setting only Sender here.
        /// </summary>
        public virtual void ExecuteGameRoot_Replay() {
            this.GameRootBase.GameRoot_Replay.OnNext(new GameRoot_ReplayCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Clear() {
            this.GameRootBase.GameRoot_Clear.OnNext(new GameRoot_ClearCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Hint() {
            this.GameRootBase.GameRoot_Hint.OnNext(new GameRoot_HintCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Pause() {
            this.GameRootBase.GameRoot_Pause.OnNext(new GameRoot_PauseCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Resume() {
            this.GameRootBase.GameRoot_Resume.OnNext(new GameRoot_ResumeCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_ClearData() {
            this.GameRootBase.GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_PlayNext() {
            this.GameRootBase.GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_PlayPrevious() {
            this.GameRootBase.GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Undo() {
            this.GameRootBase.GameRoot_Undo.OnNext(new GameRoot_UndoCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        public virtual void ExecuteGameRoot_Play() {
            this.GameRootBase.GameRoot_Play.OnNext(new GameRoot_PlayCommand() {
                        Sender = this.GameRootBase
                    });
        }
        
        /// <summary>
        /// Overloads that take a command overwrite its Sender with this view model, even if the
        /// caller set one, and then publish that same object, so subscribers receive the caller's
        /// instance.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameRoot_StartCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Start.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Replay(GameRoot_ReplayCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Replay.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Clear(GameRoot_ClearCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Clear.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Hint(GameRoot_HintCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Hint.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Pause(GameRoot_PauseCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Pause.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Resume(GameRoot_ResumeCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Resume.OnNext(command);
        }
        
        public virtual void ExecuteGR_PlayACateGroup(GR_PlayACateGroupCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GR_PlayACateGroup.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_GameEnd(GameRoot_GameEndCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_GameEnd.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_ClearData(GameRoot_ClearDataCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_ClearData.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_PlayNext(GameRoot_PlayNextCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayNext.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_PlayPrevious(GameRoot_PlayPreviousCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayPrevious.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Undo(GameRoot_UndoCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Undo.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_PlayEndless(GameRoot_PlayEndlessCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayEndless.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_ContinueSave(GameRoot_ContinueSaveCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_ContinueSave.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_UseSkill(GameRoot_UseSkillCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_UseSkill.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Play(GameRoot_PlayCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Play.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Scoring(GameRoot_ScoringCommand command) {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Scoring.OnNext(command);
        }
        
        /// <summary>
        /// Overloads that take a value wrap it as the command's Argument next to Sender; here the
        /// GameSaveBase is forwarded as given.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(MatchThree.GameSaveBase arg) {
            this.GameRootBase.GameRoot_Start.OnNext(new GameRoot_StartCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        public virtual void ExecuteGR_PlayACateGroup(MatchThree.CategoryGroup arg) {
            this.GameRootBase.GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        public virtual void ExecuteGameRoot_GameEnd(MatchThree.GameResult arg) {
            this.GameRootBase.GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        /// <summary>
        /// Same pattern with an int argument; no range check is made before publishing.
        /// </summary>
        public virtual void ExecuteGameRoot_PlayEndless(int arg) {
            this.GameRootBase.GameRoot_PlayEndless.OnNext(new GameRoot_PlayEndlessCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        public virtual void ExecuteGameRoot_ContinueSave(bool arg) {
            this.GameRootBase.GameRoot_ContinueSave.OnNext(new GameRoot_ContinueSaveCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        /// <summary>
        /// The argument is a skill's view model, the same type that SkillBaseViewBase binds to.
        /// </summary>
        public virtual void ExecuteGameRoot_UseSkill(MatchThree.SkillBaseViewModel arg) {
            this.GameRootBase.GameRoot_UseSkill.OnNext(new GameRoot_UseSkillCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
        
        public virtual void ExecuteGameRoot_Scoring(int arg) {
            this.GameRootBase.GameRoot_Scoring.OnNext(new GameRoot_ScoringCommand() {
                        Sender = this.GameRootBase, 
                                    Argument = arg
                    });
        }
    }
    // END PARTIAL ViewClass GameRootViewBase
    
    // BEGIN PARTIAL ViewClass BaseView
    /// <summary>
    /// Base class used by the SkillBaseView
    /// </summary>
    public class SkillBaseViewBase : uFrame.MVVM.ViewBase {
        
        /// <summary>
        /// Starting values for the skill view model's Id, Price, IsUsing and Usable, copied once in
        /// InitializeViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _Id;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _Price;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsUsing;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Usable;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(SkillBaseViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast, as in GameRootBase, so a view model of another type throws.
        /// </summary>
        public SkillBaseViewModel SkillBase {
            get {
                return (SkillBaseViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// This method will let you specify what view model instance you want to bind this view to.
        /// uFrame will automatically determine this ideally you will not use this method.  
        /// </summary>
        /// <param name="model">
        /// The view model this view will be bound to. 
        /// </param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var vModel = ((SkillBaseViewModel)(model));
            vModel.Id = this._Id;
            vModel.Price = this._Price;
            vModel.IsUsing = this._IsUsing;
            vModel.Usable = this._Usable;
        }
        
        /// <summary>
        /// Only calls the base; this skill view adds no bindings of its own.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Stamps Sender with this skill's view model, so the published command names the skill it
        /// came from.
        /// </summary>
        public virtual void ExecuteGameRoot_SkillUse() {
            this.SkillBase.GameRoot_SkillUse.OnNext(new GameRoot_SkillUseCommand() {
                        Sender = this.SkillBase
                    });
        }

		/// <summary>
		/// Like the game root overloads, it overwrites the caller's Sender before publishing the
		/// same instance.
		/// </summary>
		public virtual void ExecuteGameRoot_SkillUse(MatchThree.GameRoot_SkillUseCommand command)
		{
			command.Sender = this.SkillBase;
			this.SkillBase.GameRoot_SkillUse.OnNext(command);
		}
	}
	// END PARTIAL ViewClass BaseView
}
