namespace MatchThree {
    
    
    public partial class BallShoot_GunnerViewBase : uFrame.MVVM.ViewBase {
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsDragging;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsPlaying;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _CurrentBall;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _NextBall;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _HintBall;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _FiringBall;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _View;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Instruction;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Active;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Display;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Ballsparent")]
        [UFGroup("Balls")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _BallsParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BallsviewFirst")]
        [UFGroup("Balls")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _BallsViewFirst;
        
        [UFToggleGroup("Balls")]
        [UnityEngine.HideInInspector()]
        public bool _BindBalls = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(BallShoot_GunnerViewModel);
            }
        }
        
        public BallShoot_GunnerViewModel BallShoot_Gunner {
            get {
                return ((BallShoot_GunnerViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            BallShoot_GunnerViewModel modelAsTyped = ((BallShoot_GunnerViewModel)(model));
            modelAsTyped.IsDragging = this._IsDragging;
            modelAsTyped.IsPlaying = this._IsPlaying;
            modelAsTyped.CurrentBall = ((_CurrentBall == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_CurrentBall) as BallShoot_BallViewModel));
            modelAsTyped.NextBall = ((_NextBall == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_NextBall) as BallShoot_BallViewModel));
            modelAsTyped.HintBall = ((_HintBall == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_HintBall) as BallShoot_BallViewModel));
            modelAsTyped.FiringBall = ((_FiringBall == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(_FiringBall) as BallShoot_BallViewModel));
            modelAsTyped.View = this._View;
            modelAsTyped.Instruction = this._Instruction;
            modelAsTyped.Active = this._Active;
            modelAsTyped.Display = this._Display;
        }
        
        public override void Bind() {
            base.Bind();
            if ((this._BindBalls == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<BallShoot_BallViewModel>(this, this.BallShoot_Gunner.Balls, BallsCreateView, BallsAdded, BallsRemoved, this._BallsParent, this._BallsViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.ViewBase BallsCreateView(uFrame.MVVM.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        public virtual void BallsAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void BallsRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void ExecuteBS_Fire() {
            this.BallShoot_Gunner.BS_Fire.OnNext(new BS_FireCommand() {
                        Sender = this.BallShoot_Gunner,
            });
        }
        
        public virtual void ExecuteBS_GunnerStart() {
            this.BallShoot_Gunner.BS_GunnerStart.OnNext(new BS_GunnerStartCommand() {
                        Sender = this.BallShoot_Gunner,
            });
        }
        
        public virtual void ExecuteBS_TurnOff() {
            this.BallShoot_Gunner.BS_TurnOff.OnNext(new BS_TurnOffCommand() {
                        Sender = this.BallShoot_Gunner,
            });
        }
        
        public virtual void ExecuteBG_GunnerReset() {
            this.BallShoot_Gunner.BG_GunnerReset.OnNext(new BG_GunnerResetCommand() {
                        Sender = this.BallShoot_Gunner,
            });
        }
        
        public virtual void ExecuteBG_GunnerLoadBall() {
            this.BallShoot_Gunner.BG_GunnerLoadBall.OnNext(new BG_GunnerLoadBallCommand() {
                        Sender = this.BallShoot_Gunner,
            });
        }
        
        public virtual void ExecuteBS_Fire(BS_FireCommand command) {
            command.Sender = this.BallShoot_Gunner;
            this.BallShoot_Gunner.BS_Fire.OnNext(command);
        }
        
        public virtual void ExecuteBS_GunnerStart(BS_GunnerStartCommand command) {
            command.Sender = this.BallShoot_Gunner;
            this.BallShoot_Gunner.BS_GunnerStart.OnNext(command);
        }
        
        public virtual void ExecuteBS_TurnOff(BS_TurnOffCommand command) {
            command.Sender = this.BallShoot_Gunner;
            this.BallShoot_Gunner.BS_TurnOff.OnNext(command);
        }
        
        public virtual void ExecuteBG_GunnerReset(BG_GunnerResetCommand command) {
            command.Sender = this.BallShoot_Gunner;
            this.BallShoot_Gunner.BG_GunnerReset.OnNext(command);
        }
        
        public virtual void ExecuteBG_GunnerLoadBall(BG_GunnerLoadBallCommand command) {
            command.Sender = this.BallShoot_Gunner;
            this.BallShoot_Gunner.BG_GunnerLoadBall.OnNext(command);
        }
    }
}
