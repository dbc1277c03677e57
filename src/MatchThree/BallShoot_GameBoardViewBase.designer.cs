namespace MatchThree {
    
    
    public partial class BallShoot_GameBoardViewBase : uFrame.MVVM.ViewBase {
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _Gunner;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public float _SlowTime;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Stop;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _CurrentBackground;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _ActionBlock;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Spawnersparent")]
        [UFGroup("Spawners")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _SpawnersParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SpawnersviewFirst")]
        [UFGroup("Spawners")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _SpawnersViewFirst;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Gunnersparent")]
        [UFGroup("Gunners")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _GunnersParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GunnersviewFirst")]
        [UFGroup("Gunners")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _GunnersViewFirst;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Backgroundsparent")]
        [UFGroup("Backgrounds")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _BackgroundsParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BackgroundsviewFirst")]
        [UFGroup("Backgrounds")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _BackgroundsViewFirst;
        
        [UFToggleGroup("Spawners")]
        [UnityEngine.HideInInspector()]
        public bool _BindSpawners = true;
        
        [UFToggleGroup("Gunners")]
        [UnityEngine.HideInInspector()]
        public bool _BindGunners = true;
        
        [UFToggleGroup("Backgrounds")]
        [UnityEngine.HideInInspector()]
        public bool _BindBackgrounds = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(BallShoot_GameBoardViewModel);
            }
        }
        
        public BallShoot_GameBoardViewModel BallShoot_GameBoard {
            get {
                return ((BallShoot_GameBoardViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            BallShoot_GameBoardViewModel modelAsTyped = ((BallShoot_GameBoardViewModel)(model));
            modelAsTyped.Gunner = ((_Gunner == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_Gunner) as BallShoot_GunnerViewModel));
            modelAsTyped.SlowTime = this._SlowTime;
            modelAsTyped.Stop = this._Stop;
            modelAsTyped.CurrentBackground = ((_CurrentBackground == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_CurrentBackground) as BallShoot_BackgroundViewModel));
            modelAsTyped.ActionBlock = this._ActionBlock;
        }
        
        public override void Bind() {
            base.Bind();
            if ((this._BindSpawners == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<BallShoot_SpawnerViewModel>(this, this.BallShoot_GameBoard.Spawners, SpawnersCreateView, SpawnersAdded, SpawnersRemoved, this._SpawnersParent, this._SpawnersViewFirst);
            }
            if ((this._BindGunners == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<BallShoot_GunnerViewModel>(this, this.BallShoot_GameBoard.Gunners, GunnersCreateView, GunnersAdded, GunnersRemoved, this._GunnersParent, this._GunnersViewFirst);
            }
            if ((this._BindBackgrounds == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<BallShoot_BackgroundViewModel>(this, this.BallShoot_GameBoard.Backgrounds, BackgroundsCreateView, BackgroundsAdded, BackgroundsRemoved, this._BackgroundsParent, this._BackgroundsViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.ViewBase SpawnersCreateView(uFrame.MVVM.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        public virtual void SpawnersAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void SpawnersRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual uFrame.MVVM.ViewBase GunnersCreateView(uFrame.MVVM.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        public virtual void GunnersAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void GunnersRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual uFrame.MVVM.ViewBase BackgroundsCreateView(uFrame.MVVM.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        public virtual void BackgroundsAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void BackgroundsRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void ExecuteBS_Stop() {
            this.BallShoot_GameBoard.BS_Stop.OnNext(new BS_StopCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteBS_BoardMovingBack() {
            this.BallShoot_GameBoard.BS_BoardMovingBack.OnNext(new BS_BoardMovingBackCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteGB_Clear() {
            this.BallShoot_GameBoard.GB_Clear.OnNext(new GB_ClearCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteGB_DoHint() {
            this.BallShoot_GameBoard.GB_DoHint.OnNext(new GB_DoHintCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteGB_Win() {
            this.BallShoot_GameBoard.GB_Win.OnNext(new GB_WinCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteGB_Lose() {
            this.BallShoot_GameBoard.GB_Lose.OnNext(new GB_LoseCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteGB_DoUndo() {
            this.BallShoot_GameBoard.GB_DoUndo.OnNext(new GB_DoUndoCommand() {
                        Sender = this.BallShoot_GameBoard,
            });
        }
        
        public virtual void ExecuteBS_PrepareMap(BS_PrepareMapCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.BS_PrepareMap.OnNext(command);
        }
        
        public virtual void ExecuteBS_Stop(BS_StopCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.BS_Stop.OnNext(command);
        }
        
        public virtual void ExecuteBS_CreateSpecialBall(BS_CreateSpecialBallCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.BS_CreateSpecialBall.OnNext(command);
        }
        
        public virtual void ExecuteBS_StartSlowing(BS_StartSlowingCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.BS_StartSlowing.OnNext(command);
        }
        
        public virtual void ExecuteBS_BoardMovingBack(BS_BoardMovingBackCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.BS_BoardMovingBack.OnNext(command);
        }
        
        public virtual void ExecuteGB_Init(GB_InitCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_Init.OnNext(command);
        }
        
        public virtual void ExecuteGB_Clear(GB_ClearCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_Clear.OnNext(command);
        }
        
        public virtual void ExecuteGB_DoHint(GB_DoHintCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_DoHint.OnNext(command);
        }
        
        public virtual void ExecuteGB_Win(GB_WinCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_Win.OnNext(command);
        }
        
        public virtual void ExecuteGB_Lose(GB_LoseCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_Lose.OnNext(command);
        }
        
        public virtual void ExecuteGB_DoUndo(GB_DoUndoCommand command) {
            command.Sender = this.BallShoot_GameBoard;
            this.BallShoot_GameBoard.GB_DoUndo.OnNext(command);
        }
        
        public virtual void ExecuteBS_PrepareMap(BallShootLevel arg) {
            this.BallShoot_GameBoard.BS_PrepareMap.OnNext(new BS_PrepareMapCommand() {
                        Sender = this.BallShoot_GameBoard,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_CreateSpecialBall(BallSpecial arg) {
            this.BallShoot_GameBoard.BS_CreateSpecialBall.OnNext(new BS_CreateSpecialBallCommand() {
                        Sender = this.BallShoot_GameBoard,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_StartSlowing(float arg) {
            this.BallShoot_GameBoard.BS_StartSlowing.OnNext(new BS_StartSlowingCommand() {
                        Sender = this.BallShoot_GameBoard,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteGB_Init(GameSaveBase arg) {
            this.BallShoot_GameBoard.GB_Init.OnNext(new GB_InitCommand() {
                        Sender = this.BallShoot_GameBoard,
                        Argument = arg,
            });
        }
    }
}
