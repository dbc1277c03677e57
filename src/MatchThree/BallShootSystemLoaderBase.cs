/*
 * Registers the ball game's MVVM pieces with the uFrame container. Each controller, and the shared
 * game root view model, sits behind a lazy property that builds it on first read unless a value
 * was assigned or injected first. Load pairs a view model manager with a controller for ten view
 * model types. It then registers the game root under the name BallShoot_GameRoot, the same name
 * BallShootGameService injects.
 */
using uFrame.MVVM.Models;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using MatchThree;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Events;
using uFrame.IOC;

namespace MatchThree
{
public class BallShootSystemLoaderBase : uFrame.Kernel.SystemLoader {
    /// <summary>
    /// These backing fields start null; each property below fills its own field on first read and
    /// returns the cached object afterwards.
    /// </summary>
    private BallShoot_GameRootViewModel _BallShoot_GameRoot;
    private GameRootBaseController _GameRootBaseController;
    private GameBoardBaseController _GameBoardBaseController;
    private LevelSelectRootController _LevelSelectRootController;
    private BallShoot_GameRootController _BallShoot_GameRootController;
    private BallShoot_GameBoardController _BallShoot_GameBoardController;
    private BallShoot_BallController _BallShoot_BallController;
    private BallShoot_GunnerController _BallShoot_GunnerController;
    private BallShoot_SpawnerController _BallShoot_SpawnerController;
    private BallShootLevelRootController _BallShootLevelRootController;
    private BallShoot_BackgroundController _BallShoot_BackgroundController;
        public BallShootSystemLoaderBase() {
        }
    
        /// <summary>
        /// The named inject attribute matches the registration at the end of Load. The setter body
        /// is empty, so an injected or assigned value is dropped and the getter's own instance is
        /// kept.
        /// </summary>
        [uFrame.IOC.Inject("BallShoot_GameRoot")]
        public virtual BallShoot_GameRootViewModel BallShoot_GameRoot
        {
            get
            {
                if (_BallShoot_GameRoot == null)
                {
                    // Created once with the id BallShoot_GameRoot, the same id used when it is
                    // registered in Load.
                    _BallShoot_GameRoot = this.CreateViewModel<BallShoot_GameRootViewModel>("BallShoot_GameRoot");
                    }
                return _BallShoot_GameRoot;
            }
            set {}
        }
        [uFrame.IOC.Inject]
        public virtual GameRootBaseController GameRootBaseController
        {
            get
            {
                if (_GameRootBaseController == null)
                {
                    // Built through the container. The as cast yields null for a mismatched type,
                    // and a null field means the next read tries again.
                    _GameRootBaseController = Container.CreateInstance(typeof(GameRootBaseController)) as GameRootBaseController;
                    }
                return _GameRootBaseController;
            }
            // Assigning a controller before the first read, as injection can, replaces lazy
            // creation entirely.
            set { _GameRootBaseController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual GameBoardBaseController GameBoardBaseController
        {
            get
            {
                if (_GameBoardBaseController == null)
                {
                    // Uses the same lazy pattern as the game root controller, here for the base
                    // board controller.
                    _GameBoardBaseController = Container.CreateInstance(typeof(GameBoardBaseController)) as GameBoardBaseController;
                    }
                return _GameBoardBaseController;
            }
            set { _GameBoardBaseController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual LevelSelectRootController LevelSelectRootController
        {
            get
            {
                if (_LevelSelectRootController == null)
                {
                    // Level selection controller, created the same way and registered in Load next
                    // to its own view model manager.
                    _LevelSelectRootController = Container.CreateInstance(typeof(LevelSelectRootController)) as LevelSelectRootController;
                    }
                return _LevelSelectRootController;
            }
            set { _LevelSelectRootController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_GameRootController BallShoot_GameRootController
        {
            get
            {
                if (_BallShoot_GameRootController == null)
                {
                    // The ball-game root controller is kept apart from GameRootBaseController;
                    // Load registers both, each with the manager for its own view model type.
                    _BallShoot_GameRootController = Container.CreateInstance(typeof(BallShoot_GameRootController)) as BallShoot_GameRootController;
                    }
                return _BallShoot_GameRootController;
            }
            set { _BallShoot_GameRootController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_GameBoardController BallShoot_GameBoardController
        {
            get
            {
                if (_BallShoot_GameBoardController == null)
                {
                    // Board controller for the ball game, registered alongside the base board
                    // controller.
                    _BallShoot_GameBoardController = Container.CreateInstance(typeof(BallShoot_GameBoardController)) as BallShoot_GameBoardController;
                    }
                return _BallShoot_GameBoardController;
            }
            set { _BallShoot_GameBoardController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_BallController BallShoot_BallController
        {
            get
            {
                if (_BallShoot_BallController == null)
                {
                    // Controller for ball view models, the type BallShootCollideBase pairs as Hit
                    // and Bullet.
                    _BallShoot_BallController = Container.CreateInstance(typeof(BallShoot_BallController)) as BallShoot_BallController;
                    }
                return _BallShoot_BallController;
            }
            set { _BallShoot_BallController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_GunnerController BallShoot_GunnerController
        {
            get
            {
                if (_BallShoot_GunnerController == null)
                {
                    // Gunner controller, created lazily and cached like the others.
                    _BallShoot_GunnerController = Container.CreateInstance(typeof(BallShoot_GunnerController)) as BallShoot_GunnerController;
                    }
                return _BallShoot_GunnerController;
            }
            set { _BallShoot_GunnerController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_SpawnerController BallShoot_SpawnerController
        {
            get
            {
                if (_BallShoot_SpawnerController == null)
                {
                    // Spawner controller, created lazily and cached like the others.
                    _BallShoot_SpawnerController = Container.CreateInstance(typeof(BallShoot_SpawnerController)) as BallShoot_SpawnerController;
                    }
                return _BallShoot_SpawnerController;
            }
            set { _BallShoot_SpawnerController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShootLevelRootController BallShootLevelRootController
        {
            get
            {
                if (_BallShootLevelRootController == null)
                {
                    // Level root controller for the ball game, following the same lazy pattern.
                    _BallShootLevelRootController = Container.CreateInstance(typeof(BallShootLevelRootController)) as BallShootLevelRootController;
                    }
                return _BallShootLevelRootController;
            }
            set { _BallShootLevelRootController = value; }
        }
        [uFrame.IOC.Inject]
        public virtual BallShoot_BackgroundController BallShoot_BackgroundController
        {
            get
            {
                if (_BallShoot_BackgroundController == null)
                {
                    // Background controller, the last of the ten lazy controllers.
                    _BallShoot_BackgroundController = Container.CreateInstance(typeof(BallShoot_BackgroundController)) as BallShoot_BackgroundController;
                    }
                return _BallShoot_BackgroundController;
            }
            set { _BallShoot_BackgroundController = value; }
        }
        public override void Load()
        {
            // Each type gets its manager first and then its controller. Reading a controller
            // property here creates the controller if injection has not set it.
            Container.RegisterViewModelManager<GameRootBaseViewModel>(new ViewModelManager<GameRootBaseViewModel>());
            Container.RegisterController<GameRootBaseController>(this.GameRootBaseController);
            Container.RegisterViewModelManager<GameBoardBaseViewModel>(new ViewModelManager<GameBoardBaseViewModel>());
            Container.RegisterController<GameBoardBaseController>(this.GameBoardBaseController);
            Container.RegisterViewModelManager<LevelSelectRootViewModel>(new ViewModelManager<LevelSelectRootViewModel>());
            Container.RegisterController<LevelSelectRootController>(this.LevelSelectRootController);
            // The ball-game root and board view models get their own managers, separate from the
            // base types registered above.
            Container.RegisterViewModelManager<BallShoot_GameRootViewModel>(new ViewModelManager<BallShoot_GameRootViewModel>());
            Container.RegisterController<BallShoot_GameRootController>(this.BallShoot_GameRootController);
            Container.RegisterViewModelManager<BallShoot_GameBoardViewModel>(new ViewModelManager<BallShoot_GameBoardViewModel>());
            Container.RegisterController<BallShoot_GameBoardController>(this.BallShoot_GameBoardController);
            Container.RegisterViewModelManager<BallShoot_BallViewModel>(new ViewModelManager<BallShoot_BallViewModel>());
            Container.RegisterController<BallShoot_BallController>(this.BallShoot_BallController);
            Container.RegisterViewModelManager<BallShoot_GunnerViewModel>(new ViewModelManager<BallShoot_GunnerViewModel>());
            Container.RegisterController<BallShoot_GunnerController>(this.BallShoot_GunnerController);
            Container.RegisterViewModelManager<BallShoot_SpawnerViewModel>(new ViewModelManager<BallShoot_SpawnerViewModel>());
            Container.RegisterController<BallShoot_SpawnerController>(this.BallShoot_SpawnerController);
            Container.RegisterViewModelManager<BallShootLevelRootViewModel>(new ViewModelManager<BallShootLevelRootViewModel>());
            Container.RegisterController<BallShootLevelRootController>(this.BallShootLevelRootController);
            Container.RegisterViewModelManager<BallShoot_BackgroundViewModel>(new ViewModelManager<BallShoot_BackgroundViewModel>());
            Container.RegisterController<BallShoot_BackgroundController>(this.BallShoot_BackgroundController);
            // Registered last, after all the managers and controllers. Reading BallShoot_GameRoot
            // here creates the view model if it does not exist yet, and the name matches the one
            // BallShootGameService injects.
            Container.RegisterViewModel<BallShoot_GameRootViewModel>(this.BallShoot_GameRoot, "BallShoot_GameRoot");
        }
    }
}
