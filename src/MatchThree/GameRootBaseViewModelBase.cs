/*
 * Holds the state of one match-three game session in named property wrappers, and exposes each
 * game action as a signal that carries a command object. Bind must run before anything else is
 * used: it creates every signal, every property wrapper and the Skills collection, then links the
 * three computed values to the properties they depend on. The Execute methods wrap an argument in
 * a command and push it through the matching signal. FillCommands and FillProperties report the
 * same members to the ViewModel base, and Read and Write mirror each other key by key, handling
 * the board, current skill and skills only on deep streams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace MatchThree
{
    /// <summary>
    /// View model base with virtual members throughout, so a derived class can override the Compute
    /// methods, the dependency lists or the Execute methods without changing the wiring done in
    /// Bind.
    /// </summary>
    public class GameRootBaseViewModelBase : ViewModel
    {
        /// <summary>
        /// Handles returned when the three computed properties are linked in the Reset methods.
        /// Each stays null until the first Reset call and is replaced on every later call.
        /// </summary>
        private IDisposable _TimeProgressFillAmountDisposable;
        private IDisposable _nStarAcquiredDisposable;
        private IDisposable _SecondsDisposable;
        /// <summary>
        /// Backing wrappers for every stored and computed value. They are all null until Bind
        /// assigns them, so the plain accessors further down cannot be used before Bind.
        /// </summary>
        private P<float> _TimeProgressFillAmountProperty;
        private P<int> _nStarAcquiredProperty;
        private P<int> _SecondsProperty;
        private P<int> _CategoryIdProperty;
        private P<int> _LevelIdProperty;
        private P<GameState> _StateProperty;
        private P<GamePlayMode> _PlayModeProperty;
        private P<float> _TimeCountProperty;
        private P<int> _MoveCountProperty;
        private P<int> _HintCountProperty;
        private P<LevelBase> _LevelDescriptorProperty;
        private P<LimitType> _LimitTypeProperty;
        private P<int> _nLimitProperty;
        private P<GameBoardBaseViewModel> _BoardProperty;
        private P<SkillBaseViewModel> _CurrentSkillProperty;
        private P<int> _CoinProperty;
        private P<int> _ScoreProperty;
        private P<int> _TotalScoreProperty;
        private P<int> _DisplayScoreProperty;
        private P<bool> _InteractableProperty;
        private P<bool> _OnPauseBusyProperty;
        /// <summary>
        /// Created in Bind under the key "Skills". Read empties and refills it on deep streams
        /// rather than assigning a new collection.
        /// </summary>
        private ModelCollection<SkillBaseViewModel> _Skills;
        /// <summary>
        /// One signal per game action, all created in Bind with this view model as the first
        /// constructor argument. Each Execute method below publishes through one of them.
        /// </summary>
        private Signal<GameRoot_StartCommand> _GameRoot_Start;
        private Signal<GameRoot_ReplayCommand> _GameRoot_Replay;
        private Signal<GameRoot_ClearCommand> _GameRoot_Clear;
        private Signal<GameRoot_HintCommand> _GameRoot_Hint;
        private Signal<GameRoot_PauseCommand> _GameRoot_Pause;
        private Signal<GameRoot_ResumeCommand> _GameRoot_Resume;
        private Signal<GR_PlayACateGroupCommand> _GR_PlayACateGroup;
        private Signal<GameRoot_GameEndCommand> _GameRoot_GameEnd;
        private Signal<GameRoot_ClearDataCommand> _GameRoot_ClearData;
        private Signal<GameRoot_PlayNextCommand> _GameRoot_PlayNext;
        private Signal<GameRoot_PlayPreviousCommand> _GameRoot_PlayPrevious;
        private Signal<GameRoot_UndoCommand> _GameRoot_Undo;
        private Signal<GameRoot_PlayEndlessCommand> _GameRoot_PlayEndless;
        private Signal<GameRoot_ContinueSaveCommand> _GameRoot_ContinueSave;
        private Signal<GameRoot_UseSkillCommand> _GameRoot_UseSkill;
        private Signal<GameRoot_PlayCommand> _GameRoot_Play;
        private Signal<GameRoot_ScoringCommand> _GameRoot_Scoring;

        /// <summary>
        /// Only forwards the aggregator to ViewModel. All members stay null here, and setup happens
        /// later in Bind.
        /// </summary>
        public GameRootBaseViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
            
        }

        /// <summary>
        /// Setting this swaps the wrapper that the TimeProgressFillAmount accessor reads. Bind
        /// later writes the backing field directly, so an override of this setter does not run
        /// during Bind.
        /// </summary>
        public virtual P<float> TimeProgressFillAmountProperty
        {
            get { return _TimeProgressFillAmountProperty; }
            set { _TimeProgressFillAmountProperty = value; }
        }

        public virtual P<int> nStarAcquiredProperty
        {
            get { return _nStarAcquiredProperty; }
            set { _nStarAcquiredProperty = value; }
        }

        public virtual P<int> SecondsProperty
        {
            get { return _SecondsProperty; }
            set { _SecondsProperty = value; }
        }

        public virtual P<int> CategoryIdProperty
        {
            get { return _CategoryIdProperty; }
            set { _CategoryIdProperty = value; }
        }

        public virtual P<int> LevelIdProperty
        {
            get { return _LevelIdProperty; }
            set { _LevelIdProperty = value; }
        }

        public virtual P<GameState> StateProperty
        {
            get { return _StateProperty; }
            set { _StateProperty = value; }
        }

        public virtual P<GamePlayMode> PlayModeProperty
        {
            get { return _PlayModeProperty; }
            set { _PlayModeProperty = value; }
        }

        public virtual P<float> TimeCountProperty
        {
            get { return _TimeCountProperty; }
            set { _TimeCountProperty = value; }
        }

        public virtual P<int> MoveCountProperty
        {
            get { return _MoveCountProperty; }
            set { _MoveCountProperty = value; }
        }

        public virtual P<int> HintCountProperty
        {
            get { return _HintCountProperty; }
            set { _HintCountProperty = value; }
        }

        /// <summary>
        /// LevelDescriptor has a wrapper and an entry in FillProperties, but Read and Write skip
        /// it, so a level descriptor does not survive a save and load through these methods.
        /// </summary>
        public virtual P<LevelBase> LevelDescriptorProperty
        {
            get { return _LevelDescriptorProperty; }
            set { _LevelDescriptorProperty = value; }
        }

        public virtual P<LimitType> LimitTypeProperty
        {
            get { return _LimitTypeProperty; }
            set { _LimitTypeProperty = value; }
        }

        public virtual P<int> nLimitProperty
        {
            get { return _nLimitProperty; }
            set { _nLimitProperty = value; }
        }

        /// <summary>
        /// Board and CurrentSkill hold other view models. They are serialized only when the
        /// stream's DeepSerialize flag is set.
        /// </summary>
        public virtual P<GameBoardBaseViewModel> BoardProperty
        {
            get { return _BoardProperty; }
            set { _BoardProperty = value; }
        }

        public virtual P<SkillBaseViewModel> CurrentSkillProperty
        {
            get { return _CurrentSkillProperty; }
            set { _CurrentSkillProperty = value; }
        }

        public virtual P<int> CoinProperty
        {
            get { return _CoinProperty; }
            set { _CoinProperty = value; }
        }

        public virtual P<int> ScoreProperty
        {
            get { return _ScoreProperty; }
            set { _ScoreProperty = value; }
        }

        public virtual P<int> TotalScoreProperty
        {
            get { return _TotalScoreProperty; }
            set { _TotalScoreProperty = value; }
        }

        public virtual P<int> DisplayScoreProperty
        {
            get { return _DisplayScoreProperty; }
            set { _DisplayScoreProperty = value; }
        }

        public virtual P<bool> InteractableProperty
        {
            get { return _InteractableProperty; }
            set { _InteractableProperty = value; }
        }

        public virtual P<bool> OnPauseBusyProperty
        {
            get { return _OnPauseBusyProperty; }
            set { _OnPauseBusyProperty = value; }
        }

        /// <summary>
        /// Each value accessor reads or writes Value on its wrapper through the virtual wrapper
        /// property, so an override of that property changes what these return. Before Bind the
        /// wrapper is null and any call throws a NullReferenceException.
        /// </summary>
        public virtual float TimeProgressFillAmount
        {
            get { return TimeProgressFillAmountProperty.Value; }
            set { TimeProgressFillAmountProperty.Value = value; }
        }

        /// <summary>
        /// Linked to ComputenStarAcquired in Bind. Assigning it directly is allowed by the type,
        /// but whatever the computed link does on its next update applies on top of the assigned
        /// value.
        /// </summary>
        public virtual int nStarAcquired
        {
            get { return nStarAcquiredProperty.Value; }
            set { nStarAcquiredProperty.Value = value; }
        }

        /// <summary>
        /// Computed from ComputeSeconds. Its only listed dependent is the TimeProgressFillAmount
        /// wrapper, which itself depends on TimeCount, HintCount and PlayMode, so Seconds sits at
        /// the end of a two-step chain.
        /// </summary>
        public virtual int Seconds
        {
            get { return SecondsProperty.Value; }
            set { SecondsProperty.Value = value; }
        }

        public virtual int CategoryId
        {
            get { return CategoryIdProperty.Value; }
            set { CategoryIdProperty.Value = value; }
        }

        public virtual int LevelId
        {
            get { return LevelIdProperty.Value; }
            set { LevelIdProperty.Value = value; }
        }

        /// <summary>
        /// Stored as its enum type, but written to and read from streams as an int.
        /// </summary>
        public virtual GameState State
        {
            get { return StateProperty.Value; }
            set { StateProperty.Value = value; }
        }

        public virtual GamePlayMode PlayMode
        {
            get { return PlayModeProperty.Value; }
            set { PlayModeProperty.Value = value; }
        }

        public virtual float TimeCount
        {
            get { return TimeCountProperty.Value; }
            set { TimeCountProperty.Value = value; }
        }

        public virtual int MoveCount
        {
            get { return MoveCountProperty.Value; }
            set { MoveCountProperty.Value = value; }
        }

        public virtual int HintCount
        {
            get { return HintCountProperty.Value; }
            set { HintCountProperty.Value = value; }
        }

        public virtual LevelBase LevelDescriptor
        {
            get { return LevelDescriptorProperty.Value; }
            set { LevelDescriptorProperty.Value = value; }
        }

        public virtual LimitType LimitType
        {
            get { return LimitTypeProperty.Value; }
            set { LimitTypeProperty.Value = value; }
        }

        public virtual int nLimit
        {
            get { return nLimitProperty.Value; }
            set { nLimitProperty.Value = value; }
        }

        public virtual GameBoardBaseViewModel Board
        {
            get { return BoardProperty.Value; }
            set { BoardProperty.Value = value; }
        }

        public virtual SkillBaseViewModel CurrentSkill
        {
            get { return CurrentSkillProperty.Value; }
            set { CurrentSkillProperty.Value = value; }
        }

        public virtual int Coin
        {
            get { return CoinProperty.Value; }
            set { CoinProperty.Value = value; }
        }

        public virtual int Score
        {
            get { return ScoreProperty.Value; }
            set { ScoreProperty.Value = value; }
        }

        public virtual int TotalScore
        {
            get { return TotalScoreProperty.Value; }
            set { TotalScoreProperty.Value = value; }
        }

        public virtual int DisplayScore
        {
            get { return DisplayScoreProperty.Value; }
            set { DisplayScoreProperty.Value = value; }
        }

        public virtual bool Interactable
        {
            get { return InteractableProperty.Value; }
            set { InteractableProperty.Value = value; }
        }

        public virtual bool OnPauseBusy
        {
            get { return OnPauseBusyProperty.Value; }
            set { OnPauseBusyProperty.Value = value; }
        }

        /// <summary>
        /// Unlike the value accessors, this returns the collection itself, with no Value
        /// indirection.
        /// </summary>
        public virtual ModelCollection<SkillBaseViewModel> Skills
        {
            get { return _Skills; }
            set { _Skills = value; }
        }

        /// <summary>
        /// The signal properties also have public setters. Bind assigns all signals through these
        /// setters, so an override of a setter runs during Bind.
        /// </summary>
        public virtual Signal<GameRoot_StartCommand> GameRoot_Start
        {
            get { return _GameRoot_Start; }
            set { _GameRoot_Start = value; }
        }

        public virtual Signal<GameRoot_ReplayCommand> GameRoot_Replay
        {
            get { return _GameRoot_Replay; }
            set { _GameRoot_Replay = value; }
        }

        public virtual Signal<GameRoot_ClearCommand> GameRoot_Clear
        {
            get { return _GameRoot_Clear; }
            set { _GameRoot_Clear = value; }
        }

        public virtual Signal<GameRoot_HintCommand> GameRoot_Hint
        {
            get { return _GameRoot_Hint; }
            set { _GameRoot_Hint = value; }
        }

        public virtual Signal<GameRoot_PauseCommand> GameRoot_Pause
        {
            get { return _GameRoot_Pause; }
            set { _GameRoot_Pause = value; }
        }

        public virtual Signal<GameRoot_ResumeCommand> GameRoot_Resume
        {
            get { return _GameRoot_Resume; }
            set { _GameRoot_Resume = value; }
        }

        public virtual Signal<GR_PlayACateGroupCommand> GR_PlayACateGroup
        {
            get { return _GR_PlayACateGroup; }
            set { _GR_PlayACateGroup = value; }
        }

        public virtual Signal<GameRoot_GameEndCommand> GameRoot_GameEnd
        {
            get { return _GameRoot_GameEnd; }
            set { _GameRoot_GameEnd = value; }
        }

        public virtual Signal<GameRoot_ClearDataCommand> GameRoot_ClearData
        {
            get { return _GameRoot_ClearData; }
            set { _GameRoot_ClearData = value; }
        }

        public virtual Signal<GameRoot_PlayNextCommand> GameRoot_PlayNext
        {
            get { return _GameRoot_PlayNext; }
            set { _GameRoot_PlayNext = value; }
        }

        public virtual Signal<GameRoot_PlayPreviousCommand> GameRoot_PlayPrevious
        {
            get { return _GameRoot_PlayPrevious; }
            set { _GameRoot_PlayPrevious = value; }
        }

        public virtual Signal<GameRoot_UndoCommand> GameRoot_Undo
        {
            get { return _GameRoot_Undo; }
            set { _GameRoot_Undo = value; }
        }

        public virtual Signal<GameRoot_PlayEndlessCommand> GameRoot_PlayEndless
        {
            get { return _GameRoot_PlayEndless; }
            set { _GameRoot_PlayEndless = value; }
        }

        public virtual Signal<GameRoot_ContinueSaveCommand> GameRoot_ContinueSave
        {
            get { return _GameRoot_ContinueSave; }
            set { _GameRoot_ContinueSave = value; }
        }

        public virtual Signal<GameRoot_UseSkillCommand> GameRoot_UseSkill
        {
            get { return _GameRoot_UseSkill; }
            set { _GameRoot_UseSkill = value; }
        }

        public virtual Signal<GameRoot_PlayCommand> GameRoot_Play
        {
            get { return _GameRoot_Play; }
            set { _GameRoot_Play = value; }
        }

        public virtual Signal<GameRoot_ScoringCommand> GameRoot_Scoring
        {
            get { return _GameRoot_Scoring; }
            set { _GameRoot_Scoring = value; }
        }

        /// <summary>
        /// base.Bind runs first, then this method creates the signals, then the property wrappers,
        /// and finally wires the computed properties. The Reset calls must stay after the wrappers
        /// are created, because they read _TimeProgressFillAmountProperty, the wrappers returned by
        /// the Get...Dependents methods, and the wrappers they link. Calling Bind again replaces
        /// every signal and wrapper with a new instance.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The signals are assigned through the virtual setters, unlike the wrappers below,
            // which go straight to the fields.
            GameRoot_Start = new Signal<GameRoot_StartCommand>(this);
            GameRoot_Replay = new Signal<GameRoot_ReplayCommand>(this);
            GameRoot_Clear = new Signal<GameRoot_ClearCommand>(this);
            GameRoot_Hint = new Signal<GameRoot_HintCommand>(this);
            GameRoot_Pause = new Signal<GameRoot_PauseCommand>(this);
            GameRoot_Resume = new Signal<GameRoot_ResumeCommand>(this);
            GR_PlayACateGroup = new Signal<GR_PlayACateGroupCommand>(this);
            GameRoot_GameEnd = new Signal<GameRoot_GameEndCommand>(this);
            GameRoot_ClearData = new Signal<GameRoot_ClearDataCommand>(this);
            GameRoot_PlayNext = new Signal<GameRoot_PlayNextCommand>(this);
            GameRoot_PlayPrevious = new Signal<GameRoot_PlayPreviousCommand>(this);
            GameRoot_Undo = new Signal<GameRoot_UndoCommand>(this);
            GameRoot_PlayEndless = new Signal<GameRoot_PlayEndlessCommand>(this);
            GameRoot_ContinueSave = new Signal<GameRoot_ContinueSaveCommand>(this);
            GameRoot_UseSkill = new Signal<GameRoot_UseSkillCommand>(this);
            GameRoot_Play = new Signal<GameRoot_PlayCommand>(this);
            GameRoot_Scoring = new Signal<GameRoot_ScoringCommand>(this);
            // Each wrapper gets this view model and a name string equal to its accessor's name.
            // Read, Write and FillProperties use the same names, so renaming a property means
            // changing all of these places together.
            _TimeProgressFillAmountProperty = new P<float>(this, "TimeProgressFillAmount");
            _nStarAcquiredProperty = new P<int>(this, "nStarAcquired");
            _SecondsProperty = new P<int>(this, "Seconds");
            _CategoryIdProperty = new P<int>(this, "CategoryId");
            _LevelIdProperty = new P<int>(this, "LevelId");
            _StateProperty = new P<GameState>(this, "State");
            _PlayModeProperty = new P<GamePlayMode>(this, "PlayMode");
            _TimeCountProperty = new P<float>(this, "TimeCount");
            _MoveCountProperty = new P<int>(this, "MoveCount");
            _HintCountProperty = new P<int>(this, "HintCount");
            _LevelDescriptorProperty = new P<LevelBase>(this, "LevelDescriptor");
            _LimitTypeProperty = new P<LimitType>(this, "LimitType");
            _nLimitProperty = new P<int>(this, "nLimit");
            _BoardProperty = new P<GameBoardBaseViewModel>(this, "Board");
            _CurrentSkillProperty = new P<SkillBaseViewModel>(this, "CurrentSkill");
            _CoinProperty = new P<int>(this, "Coin");
            _ScoreProperty = new P<int>(this, "Score");
            _TotalScoreProperty = new P<int>(this, "TotalScore");
            _DisplayScoreProperty = new P<int>(this, "DisplayScore");
            _InteractableProperty = new P<bool>(this, "Interactable");
            _OnPauseBusyProperty = new P<bool>(this, "OnPauseBusy");
            // Created after the signals and wrappers and before the Reset calls. It is not
            // referenced by any dependency list.
            _Skills = new ModelCollection<SkillBaseViewModel>(this, "Skills");
            // These three calls are the first ones to set the computed handles, because the handle
            // fields are still null at this point. Their order follows the chain: Seconds lists
            // the TimeProgressFillAmount wrapper as a dependent, and that wrapper already exists
            // because all fields were assigned above.
            ResetTimeProgressFillAmount();
            ResetnStarAcquired();
            ResetSeconds();
        }

        /// <summary>
        /// Wraps the save object in a new GameRoot_StartCommand and publishes it with OnNext.
        /// Nothing is checked here, so a null argument is forwarded unchanged.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameSaveBase argument)
        {
            GameRoot_Start.OnNext(new GameRoot_StartCommand() { Argument = argument });
        }

        /// <summary>
        /// Commands without an argument are published as a fresh, empty command instance on each
        /// call.
        /// </summary>
        public virtual void ExecuteGameRoot_Replay()
        {
            GameRoot_Replay.OnNext(new GameRoot_ReplayCommand());
        }

        public virtual void ExecuteGameRoot_Clear()
        {
            GameRoot_Clear.OnNext(new GameRoot_ClearCommand());
        }

        public virtual void ExecuteGameRoot_Hint()
        {
            GameRoot_Hint.OnNext(new GameRoot_HintCommand());
        }

        public virtual void ExecuteGameRoot_Pause()
        {
            GameRoot_Pause.OnNext(new GameRoot_PauseCommand());
        }

        public virtual void ExecuteGameRoot_Resume()
        {
            GameRoot_Resume.OnNext(new GameRoot_ResumeCommand());
        }

        /// <summary>
        /// The only command published through a signal prefixed GR_ rather than GameRoot_.
        /// FillCommands registers it under the same "GR_PlayACateGroup" name.
        /// </summary>
        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup argument)
        {
            GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand() { Argument = argument });
        }

        public virtual void ExecuteGameRoot_GameEnd(GameResult argument)
        {
            GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand() { Argument = argument });
        }

        public virtual void ExecuteGameRoot_ClearData()
        {
            GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand());
        }

        public virtual void ExecuteGameRoot_PlayNext()
        {
            GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand());
        }

        public virtual void ExecuteGameRoot_PlayPrevious()
        {
            GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand());
        }

        public virtual void ExecuteGameRoot_Undo()
        {
            GameRoot_Undo.OnNext(new GameRoot_UndoCommand());
        }

        /// <summary>
        /// The integer is passed through unchanged in the command's Argument. Its range is not
        /// checked here.
        /// </summary>
        public virtual void ExecuteGameRoot_PlayEndless(int argument)
        {
            GameRoot_PlayEndless.OnNext(new GameRoot_PlayEndlessCommand() { Argument = argument });
        }

        public virtual void ExecuteGameRoot_ContinueSave(bool argument)
        {
            GameRoot_ContinueSave.OnNext(new GameRoot_ContinueSaveCommand() { Argument = argument });
        }

        /// <summary>
        /// Publishes the chosen skill view model inside the command. This method does not change
        /// CurrentSkill itself.
        /// </summary>
        public virtual void ExecuteGameRoot_UseSkill(SkillBaseViewModel argument)
        {
            GameRoot_UseSkill.OnNext(new GameRoot_UseSkillCommand() { Argument = argument });
        }

        public virtual void ExecuteGameRoot_Play()
        {
            GameRoot_Play.OnNext(new GameRoot_PlayCommand());
        }

        /// <summary>
        /// Publishes the int argument as is, with no change to Score, TotalScore or DisplayScore
        /// here.
        /// </summary>
        public virtual void ExecuteGameRoot_Scoring(int argument)
        {
            GameRoot_Scoring.OnNext(new GameRoot_ScoringCommand() { Argument = argument });
        }

        /// <summary>
        /// Reads values back under the same keys Write uses. Computed properties and
        /// LevelDescriptor are not read and keep whatever they hold. Enum-typed values arrive as
        /// ints and are cast back.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            CategoryId = stream.DeserializeInt("CategoryId");
            LevelId = stream.DeserializeInt("LevelId");
            // The cast from int to GameState accepts any int, including one that matches no enum
            // member, without throwing.
            State = (GameState)stream.DeserializeInt("State");
            PlayMode = (GamePlayMode)stream.DeserializeInt("PlayMode");
            TimeCount = stream.DeserializeFloat("TimeCount");
            MoveCount = stream.DeserializeInt("MoveCount");
            HintCount = stream.DeserializeInt("HintCount");
            // The explicit this makes clear the property is meant here, not the LimitType enum
            // type that shares its name and is also used in the cast.
            this.LimitType = (LimitType)stream.DeserializeInt("LimitType");
            nLimit = stream.DeserializeInt("nLimit");
            // On a shallow stream, Board, CurrentSkill and Skills are left as they were before
            // Read, and only the flat values are replaced.
            if (stream.DeepSerialize)
            {
                Board = stream.DeserializeObject<GameBoardBaseViewModel>("Board");
            }
            if (stream.DeepSerialize)
            {
                CurrentSkill = stream.DeserializeObject<SkillBaseViewModel>("CurrentSkill");
            }
            Coin = stream.DeserializeInt("Coin");
            Score = stream.DeserializeInt("Score");
            TotalScore = stream.DeserializeInt("TotalScore");
            DisplayScore = stream.DeserializeInt("DisplayScore");
            Interactable = stream.DeserializeBool("Interactable");
            OnPauseBusy = stream.DeserializeBool("OnPauseBusy");
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the loaded array replace the collection's
                // contents. Without the Clear, reading twice would append duplicates.
                Skills.Clear();
                Skills.AddRange(stream.DeserializeObjectArray<SkillBaseViewModel>("Skills"));
            }
        }

        /// <summary>
        /// Writes the same keys Read expects, with enum values stored as ints. For example, State
        /// is saved through (int)State, and Read restores it with
        /// (GameState)DeserializeInt("State"). A key added here needs a matching line in Read with
        /// the same key and type.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("CategoryId", CategoryId);
            stream.SerializeInt("LevelId", LevelId);
            stream.SerializeInt("State", (int)State);
            stream.SerializeInt("PlayMode", (int)PlayMode);
            stream.SerializeFloat("TimeCount", TimeCount);
            stream.SerializeInt("MoveCount", MoveCount);
            stream.SerializeInt("HintCount", HintCount);
            stream.SerializeInt("LimitType", (int)this.LimitType);
            stream.SerializeInt("nLimit", nLimit);
            // The two DeepSerialize checks mirror Read's, so deep and shallow streams each
            // round-trip the same set of keys.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Board", Board);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("CurrentSkill", CurrentSkill);
            }
            stream.SerializeInt("Coin", Coin);
            stream.SerializeInt("Score", Score);
            stream.SerializeInt("TotalScore", TotalScore);
            stream.SerializeInt("DisplayScore", DisplayScore);
            stream.SerializeBool("Interactable", Interactable);
            stream.SerializeBool("OnPauseBusy", OnPauseBusy);
            if (stream.DeepSerialize)
            {
                // The whole Skills collection is written as an array under one key, and Read
                // restores it with DeserializeObjectArray.
                stream.SerializeArray<SkillBaseViewModel>("Skills", Skills);
            }
        }

        /// <summary>
        /// Registers every signal under the same name as its property, with ParameterType equal to
        /// the type of its Execute method's argument. Commands without an argument use
        /// typeof(void), so a new command needs its entry here to match its Execute signature.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GameRoot_Start", GameRoot_Start) { ParameterType = typeof(GameSaveBase) });
            list.Add(new ViewModelCommandInfo("GameRoot_Replay", GameRoot_Replay) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Clear", GameRoot_Clear) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Hint", GameRoot_Hint) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Pause", GameRoot_Pause) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Resume", GameRoot_Resume) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GR_PlayACateGroup", GR_PlayACateGroup) { ParameterType = typeof(CategoryGroup) });
            list.Add(new ViewModelCommandInfo("GameRoot_GameEnd", GameRoot_GameEnd) { ParameterType = typeof(GameResult) });
            list.Add(new ViewModelCommandInfo("GameRoot_ClearData", GameRoot_ClearData) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_PlayNext", GameRoot_PlayNext) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_PlayPrevious", GameRoot_PlayPrevious) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Undo", GameRoot_Undo) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_PlayEndless", GameRoot_PlayEndless) { ParameterType = typeof(int) });
            list.Add(new ViewModelCommandInfo("GameRoot_ContinueSave", GameRoot_ContinueSave) { ParameterType = typeof(bool) });
            list.Add(new ViewModelCommandInfo("GameRoot_UseSkill", GameRoot_UseSkill) { ParameterType = typeof(SkillBaseViewModel) });
            list.Add(new ViewModelCommandInfo("GameRoot_Play", GameRoot_Play) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GameRoot_Scoring", GameRoot_Scoring) { ParameterType = typeof(int) });
        }

        /// <summary>
        /// The four flags after each wrapper follow a fixed pattern. The second argument is true
        /// for Board, CurrentSkill and Skills. The third is true only for Skills. The fourth is
        /// true only for the enum-typed State, PlayMode and LimitType. The last is true only for
        /// the three properties that have Compute methods.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // These three are the properties linked with ToComputed in Bind, and they are also the
            // only ones absent from Read and Write.
            list.Add(new ViewModelPropertyInfo(_TimeProgressFillAmountProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_nStarAcquiredProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_SecondsProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_CategoryIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_PlayModeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_TimeCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MoveCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HintCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelDescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LimitTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_nLimitProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BoardProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentSkillProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CoinProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TotalScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_InteractableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OnPauseBusyProperty, false, false, false, false));
            // Skills registers the collection object itself, not a wrapper field like the entries
            // above.
            list.Add(new ViewModelPropertyInfo(_Skills, true, true, false, false));
        }

        /// <summary>
        /// Lists the wrappers passed to ToComputed for TimeProgressFillAmount. Because it yields
        /// through the virtual wrapper properties, it must not be enumerated before Bind has
        /// assigned them. The list is read only when ResetTimeProgressFillAmount runs, so changing
        /// an override later has no effect until Reset is called again.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetTimeProgressFillAmountDependents()
        {
            yield return TimeCountProperty;
            yield return HintCountProperty;
            yield return PlayModeProperty;
        }

        /// <summary>
        /// Same as the list above, plus MoveCount, giving four dependents for nStarAcquired.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetnStarAcquiredDependents()
        {
            yield return MoveCountProperty;
            yield return TimeCountProperty;
            yield return HintCountProperty;
            yield return PlayModeProperty;
        }

        /// <summary>
        /// Yields the backing field directly rather than the virtual property. An override of
        /// TimeProgressFillAmountProperty therefore does not change what Seconds is linked to.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetSecondsDependents()
        {
            yield return _TimeProgressFillAmountProperty;
        }

        /// <summary>
        /// Disposes the previous link, if there is one, before creating a new one, so repeated
        /// calls leave one link instead of piling up more. The new handle is also passed to
        /// DisposeWith(this), which registers it with this view model.
        /// </summary>
        public virtual void ResetTimeProgressFillAmount()
        {
            if (_TimeProgressFillAmountDisposable != null)
            {
                _TimeProgressFillAmountDisposable.Dispose();
            }
            _TimeProgressFillAmountDisposable = _TimeProgressFillAmountProperty.ToComputed(ComputeTimeProgressFillAmount, GetTimeProgressFillAmountDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// Same dispose-then-relink steps as ResetTimeProgressFillAmount, using
        /// ComputenStarAcquired and its four dependents.
        /// </summary>
        public virtual void ResetnStarAcquired()
        {
            if (_nStarAcquiredDisposable != null)
            {
                _nStarAcquiredDisposable.Dispose();
            }
            _nStarAcquiredDisposable = _nStarAcquiredProperty.ToComputed(ComputenStarAcquired, GetnStarAcquiredDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// Same steps for Seconds, whose single dependent is the TimeProgressFillAmount wrapper.
        /// </summary>
        public virtual void ResetSeconds()
        {
            if (_SecondsDisposable != null)
            {
                _SecondsDisposable.Dispose();
            }
            _SecondsDisposable = _SecondsProperty.ToComputed(ComputeSeconds, GetSecondsDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// The base version always returns 0f. A derived class overrides this to produce the real
        /// fill amount from the dependents listed in GetTimeProgressFillAmountDependents.
        /// </summary>
        public virtual float ComputeTimeProgressFillAmount()
        {
            return 0f;
        }

        /// <summary>
        /// Returns 0 in this base class, so nStarAcquired stays 0 unless this is overridden.
        /// </summary>
        public virtual int ComputenStarAcquired()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 in this base class. An override is the only way Seconds takes another value
        /// through its computed link.
        /// </summary>
        public virtual int ComputeSeconds()
        {
            return 0;
        }
    }
}
