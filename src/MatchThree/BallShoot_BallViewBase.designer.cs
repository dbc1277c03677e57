namespace MatchThree {
    
    
    public partial class BallShoot_BallViewBase : uFrame.MVVM.ViewBase {
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public BeizureCurvePath _Path;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsMoving;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public float _Interval;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _Color;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsColliding;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Active;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsBullet;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ViewBase _View;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _IndexInLine;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Test;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Display;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public BallSpecial _Special;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public uFrame.MVVM.ModelCollection<BallShoot_BallViewModel> _Parent;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _Debug;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _IntouchIndex;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public float _SpinSpeed;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(BallShoot_BallViewModel);
            }
        }
        
        public BallShoot_BallViewModel BallShoot_Ball {
            get {
                return ((BallShoot_BallViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            BallShoot_BallViewModel modelAsTyped = ((BallShoot_BallViewModel)(model));
            modelAsTyped.Path = this._Path;
            modelAsTyped.IsMoving = this._IsMoving;
            modelAsTyped.Interval = this._Interval;
            modelAsTyped.Color = this._Color;
            modelAsTyped.IsColliding = this._IsColliding;
            modelAsTyped.Active = this._Active;
            modelAsTyped.IsBullet = this._IsBullet;
            modelAsTyped.View = this._View;
            modelAsTyped.IndexInLine = this._IndexInLine;
            modelAsTyped.Test = this._Test;
            modelAsTyped.Display = this._Display;
            modelAsTyped.Special = this._Special;
            modelAsTyped.Parent = this._Parent;
            modelAsTyped.Debug = this._Debug;
            modelAsTyped.IntouchIndex = this._IntouchIndex;
            modelAsTyped.SpinSpeed = this._SpinSpeed;
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        public virtual void ExecuteBS_BallSpawn() {
            this.BallShoot_Ball.BS_BallSpawn.OnNext(new BS_BallSpawnCommand() {
                        Sender = this.BallShoot_Ball,
            });
        }
        
        public virtual void ExecuteBS_Burst() {
            this.BallShoot_Ball.BS_Burst.OnNext(new BS_BurstCommand() {
                        Sender = this.BallShoot_Ball,
            });
        }
        
        public virtual void ExecuteBS_Blink() {
            this.BallShoot_Ball.BS_Blink.OnNext(new BS_BlinkCommand() {
                        Sender = this.BallShoot_Ball,
            });
        }
        
        public virtual void ExecuteBS_TestBombHit() {
            this.BallShoot_Ball.BS_TestBombHit.OnNext(new BS_TestBombHitCommand() {
                        Sender = this.BallShoot_Ball,
            });
        }
        
        public virtual void ExecuteBS_TestBombExplode() {
            this.BallShoot_Ball.BS_TestBombExplode.OnNext(new BS_TestBombExplodeCommand() {
                        Sender = this.BallShoot_Ball,
            });
        }
        
        public virtual void ExecuteBS_Collide(BS_CollideCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_Collide.OnNext(command);
        }
        
        public virtual void ExecuteBS_BallSpawn(BS_BallSpawnCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_BallSpawn.OnNext(command);
        }
        
        public virtual void ExecuteBS_Burst(BS_BurstCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_Burst.OnNext(command);
        }
        
        public virtual void ExecuteBS_MoveForward(BS_MoveForwardCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_MoveForward.OnNext(command);
        }
        
        public virtual void ExecuteBS_MoveBackward(BS_MoveBackwardCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_MoveBackward.OnNext(command);
        }
        
        public virtual void ExecuteBS_PullBackward(BS_PullBackwardCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_PullBackward.OnNext(command);
        }
        
        public virtual void ExecuteBS_Combo(BS_ComboCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_Combo.OnNext(command);
        }
        
        public virtual void ExecuteBS_Blink(BS_BlinkCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_Blink.OnNext(command);
        }
        
        public virtual void ExecuteBS_MoveFowardTo(BS_MoveFowardToCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_MoveFowardTo.OnNext(command);
        }
        
        public virtual void ExecuteBS_MoveFowardOnly(BS_MoveFowardOnlyCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_MoveFowardOnly.OnNext(command);
        }
        
        public virtual void ExecuteBS_BecomeSpecial(BS_BecomeSpecialCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_BecomeSpecial.OnNext(command);
        }
        
        public virtual void ExecuteBS_TestBombHit(BS_TestBombHitCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_TestBombHit.OnNext(command);
        }
        
        public virtual void ExecuteBS_TestBombExplode(BS_TestBombExplodeCommand command) {
            command.Sender = this.BallShoot_Ball;
            this.BallShoot_Ball.BS_TestBombExplode.OnNext(command);
        }
        
        public virtual void ExecuteBS_Collide(BallShoot_BallViewModel arg) {
            this.BallShoot_Ball.BS_Collide.OnNext(new BS_CollideCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_MoveForward(float arg) {
            this.BallShoot_Ball.BS_MoveForward.OnNext(new BS_MoveForwardCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_MoveBackward(float arg) {
            this.BallShoot_Ball.BS_MoveBackward.OnNext(new BS_MoveBackwardCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_PullBackward(float arg) {
            this.BallShoot_Ball.BS_PullBackward.OnNext(new BS_PullBackwardCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_Combo(int arg) {
            this.BallShoot_Ball.BS_Combo.OnNext(new BS_ComboCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_MoveFowardTo(float arg) {
            this.BallShoot_Ball.BS_MoveFowardTo.OnNext(new BS_MoveFowardToCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_MoveFowardOnly(float arg) {
            this.BallShoot_Ball.BS_MoveFowardOnly.OnNext(new BS_MoveFowardOnlyCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
        
        public virtual void ExecuteBS_BecomeSpecial(BallSpecial arg) {
            this.BallShoot_Ball.BS_BecomeSpecial.OnNext(new BS_BecomeSpecialCommand() {
                        Sender = this.BallShoot_Ball,
                        Argument = arg,
            });
        }
    }
}
