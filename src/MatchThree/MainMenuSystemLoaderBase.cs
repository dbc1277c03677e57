/*
 * Load registers eleven view-model managers and ten controllers with the container, then registers
 * the MainMenuRoot view model by name. Each controller property creates its controller through the
 * container the first time it is read and keeps it afterwards. An injected value assigned through
 * the setter is kept instead of a new one. Reading the properties inside Load is what creates any
 * controller still missing at that point. MainMenuRoot is also lazy, but its setter ignores
 * assignments.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using uFrame.MVVM;
using uFrame.IOC;

namespace MatchThree
{
	/// <summary>
	/// Registers the main-menu view-model managers, the sub-screen and root controllers, the
	/// SkillBase manager and controller, and the shared MainMenuRoot instance with the container.
	/// </summary>
	public class MainMenuSystemLoaderBase : SystemLoader
	{
		/// <summary>
		/// This field stays null until the MainMenuRoot getter first runs.
		/// </summary>
		private MainMenuRootViewModel _MainMenuRoot;

		/// <summary>
		/// Created on first read under the name "MainMenuRoot"; the setter discards assigned values.
		/// </summary>
		[Inject("MainMenuRoot")]
		public virtual MainMenuRootViewModel MainMenuRoot
		{
			get
			{
				// The assignment inside the return caches the new view model, so later reads,
				// including the registration in Load, return the same instance.
				if (_MainMenuRoot == null)
				{
					// The view model is created under "MainMenuRoot", the same name that Load
					// registers it under.
					return _MainMenuRoot = this.CreateViewModel<MainMenuRootViewModel>("MainMenuRoot");
				}
				return _MainMenuRoot;
			}
			set{}
		}

		private MatchThree.SubScreenController _SubScreenController;

		[Inject]
		public virtual MatchThree.SubScreenController SubScreenController
		{
			get
			{
				// The null check means one controller is built per loader. A controller set
				// earlier through the setter, for example by injection, is kept and not rebuilt.
				if (_SubScreenController == null)
				{
					// CreateInstance builds the controller through the container. The as cast
					// gives null rather than throwing if the result is of another type.
					_SubScreenController = this.Container.CreateInstance(typeof(MatchThree.SubScreenController)) as MatchThree.SubScreenController;
				}
				return _SubScreenController;
			}
			set
			{
				_SubScreenController = value;
			}
		}

		private MatchThree.MenuScreenController _MenuScreenController;

		[Inject]
		public virtual MatchThree.MenuScreenController MenuScreenController
		{
			get
			{
				if (_MenuScreenController == null)
				{
					// This follows the same lazy rule as SubScreenController: it is built once on
					// first read unless the setter supplied one.
					_MenuScreenController = this.Container.CreateInstance(typeof(MatchThree.MenuScreenController)) as MatchThree.MenuScreenController;
				}
				return _MenuScreenController;
			}
			set
			{
				_MenuScreenController = value;
			}
		}

		private MatchThree.PlayScreenController _PlayScreenController;

		[Inject]
		public virtual MatchThree.PlayScreenController PlayScreenController
		{
			get
			{
				if (_PlayScreenController == null)
				{
					_PlayScreenController = this.Container.CreateInstance(typeof(MatchThree.PlayScreenController)) as MatchThree.PlayScreenController;
				}
				return _PlayScreenController;
			}
			set
			{
				_PlayScreenController = value;
			}
		}

		private MatchThree.SettingScreenController _SettingScreenController;

		[Inject]
		public virtual MatchThree.SettingScreenController SettingScreenController
		{
			get
			{
				if (_SettingScreenController == null)
				{
					_SettingScreenController = this.Container.CreateInstance(typeof(MatchThree.SettingScreenController)) as MatchThree.SettingScreenController;
				}
				return _SettingScreenController;
			}
			set
			{
				_SettingScreenController = value;
			}
		}

		private MatchThree.InstructionScreenController _InstructionScreenController;

		[Inject]
		public virtual MatchThree.InstructionScreenController InstructionScreenController
		{
			get
			{
				if (_InstructionScreenController == null)
				{
					_InstructionScreenController = this.Container.CreateInstance(typeof(MatchThree.InstructionScreenController)) as MatchThree.InstructionScreenController;
				}
				return _InstructionScreenController;
			}
			set
			{
				_InstructionScreenController = value;
			}
		}

		private MatchThree.LevelSelectScreenController _LevelSelectScreenController;

		[Inject]
		public virtual MatchThree.LevelSelectScreenController LevelSelectScreenController
		{
			get
			{
				if (_LevelSelectScreenController == null)
				{
					_LevelSelectScreenController = this.Container.CreateInstance(typeof(MatchThree.LevelSelectScreenController)) as MatchThree.LevelSelectScreenController;
				}
				return _LevelSelectScreenController;
			}
			set
			{
				_LevelSelectScreenController = value;
			}
		}

		private MatchThree.CategorySelectScreenController _CategorySelectScreenController;

		[Inject]
		public virtual MatchThree.CategorySelectScreenController CategorySelectScreenController
		{
			get
			{
				if (_CategorySelectScreenController == null)
				{
					_CategorySelectScreenController = this.Container.CreateInstance(typeof(MatchThree.CategorySelectScreenController)) as MatchThree.CategorySelectScreenController;
				}
				return _CategorySelectScreenController;
			}
			set
			{
				_CategorySelectScreenController = value;
			}
		}

		private MatchThree.LeaderBoardScreenController _LeaderBoardScreenController;

		[Inject]
		public virtual MatchThree.LeaderBoardScreenController LeaderBoardScreenController
		{
			get
			{
				if (_LeaderBoardScreenController == null)
				{
					_LeaderBoardScreenController = this.Container.CreateInstance(typeof(MatchThree.LeaderBoardScreenController)) as MatchThree.LeaderBoardScreenController;
				}
				return _LeaderBoardScreenController;
			}
			set
			{
				_LeaderBoardScreenController = value;
			}
		}

		private MatchThree.MainMenuRootController _MainMenuRootController;

		[Inject]
		public virtual MatchThree.MainMenuRootController MainMenuRootController
		{
			get
			{
				if (_MainMenuRootController == null)
				{
					// The root controller is created lazily like the others, and Load reads this
					// property before registering it.
					_MainMenuRootController = this.Container.CreateInstance(typeof(MatchThree.MainMenuRootController)) as MatchThree.MainMenuRootController;
				}
				return _MainMenuRootController;
			}
			set
			{
				_MainMenuRootController = value;
			}
		}

		private MatchThree.SkillBaseController _SkillBaseController;

		[Inject]
		public virtual MatchThree.SkillBaseController SkillBaseController
		{
			get
			{
				if (_SkillBaseController == null)
				{
					_SkillBaseController = this.Container.CreateInstance(typeof(MatchThree.SkillBaseController)) as MatchThree.SkillBaseController;
				}
				return _SkillBaseController;
			}
			set
			{
				_SkillBaseController = value;
			}
		}

		/// <summary>
		/// Each view-model manager is registered just before its controller, and each controller is
		/// obtained by reading its property, which creates it if needed.
		/// </summary>
		public override void Load()
		{
			this.Container.RegisterViewModelManager<MatchThree.SubScreenViewModel>(new ViewModelManager<MatchThree.SubScreenViewModel>());
			this.Container.RegisterController<MatchThree.SubScreenController>(SubScreenController);
			this.Container.RegisterViewModelManager<MatchThree.MenuScreenViewModel>(new ViewModelManager<MatchThree.MenuScreenViewModel>());
			this.Container.RegisterController<MatchThree.MenuScreenController>(MenuScreenController);
			this.Container.RegisterViewModelManager<MatchThree.PlayScreenViewModel>(new ViewModelManager<MatchThree.PlayScreenViewModel>());
			this.Container.RegisterController<MatchThree.PlayScreenController>(PlayScreenController);
			this.Container.RegisterViewModelManager<MatchThree.SettingScreenViewModel>(new ViewModelManager<MatchThree.SettingScreenViewModel>());
			this.Container.RegisterController<MatchThree.SettingScreenController>(SettingScreenController);
			this.Container.RegisterViewModelManager<MatchThree.InstructionScreenViewModel>(new ViewModelManager<MatchThree.InstructionScreenViewModel>());
			this.Container.RegisterController<MatchThree.InstructionScreenController>(InstructionScreenController);
			this.Container.RegisterViewModelManager<MatchThree.LevelSelectScreenViewModel>(new ViewModelManager<MatchThree.LevelSelectScreenViewModel>());
			this.Container.RegisterController<MatchThree.LevelSelectScreenController>(LevelSelectScreenController);
			this.Container.RegisterViewModelManager<MatchThree.CategorySelectScreenViewModel>(new ViewModelManager<MatchThree.CategorySelectScreenViewModel>());
			this.Container.RegisterController<MatchThree.CategorySelectScreenController>(CategorySelectScreenController);
			this.Container.RegisterViewModelManager<MatchThree.LeaderBoardScreenViewModel>(new ViewModelManager<MatchThree.LeaderBoardScreenViewModel>());
			this.Container.RegisterController<MatchThree.LeaderBoardScreenController>(LeaderBoardScreenController);
			// The root's manager and controller are registered here, before the MainMenuRoot
			// instance itself is registered last in Load.
			this.Container.RegisterViewModelManager<MatchThree.MainMenuRootViewModel>(new ViewModelManager<MatchThree.MainMenuRootViewModel>());
			this.Container.RegisterController<MatchThree.MainMenuRootController>(MainMenuRootController);
			// LeaderBoardRootViewModel gets only a manager here; this class has no controller
			// property for it.
			this.Container.RegisterViewModelManager<MatchThree.LeaderBoardRootViewModel>(new ViewModelManager<MatchThree.LeaderBoardRootViewModel>());
			this.Container.RegisterViewModelManager<MatchThree.SkillBaseViewModel>(new ViewModelManager<MatchThree.SkillBaseViewModel>());
			this.Container.RegisterController<MatchThree.SkillBaseController>(SkillBaseController);
			// Reading MainMenuRoot here creates the view model if no earlier read has. It is then
			// registered under "MainMenuRoot", the name MainMenuService injects.
			this.Container.RegisterViewModel<MatchThree.MainMenuRootViewModel>(MainMenuRoot, "MainMenuRoot");
		}
	}
}
