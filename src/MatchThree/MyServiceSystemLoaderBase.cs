/*
 * A uFrame SystemLoader that fills the dependency container for the service test scenes. Each
 * controller property builds its controller through the container the first time it is read,
 * unless a value was assigned first. The root view model is created by name on first read. Load
 * registers a view model manager and a controller for each of the five view model types, then
 * registers the root view model instance under the name "MyServiceRoot".
 */
namespace MatchThree
{
	using DG.Tweening;
	using DG.Tweening.Core;
	using DG.Tweening.Plugins.Options;
	using DG.Tweening.Plugins.Core;
	using uFrame.Kernel;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.ViewModels;
	using uFrame.Attributes;
	using uFrame.IOC;
// Technologies namespaces
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using uFrame.Serialization;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	using UniRx;
	using uFrame.UnityGUIExtensions;
	using UniRx;
	using UniRx.Triggers;
	using uFrame.Threading;
	using Debug = UnityEngine.Debug;

	public class MyServiceSystemLoaderBase : SystemLoader
	{
		private MyServiceRootViewModel _MyServiceRoot;
		private MyGoogleMobileAdsTestController _MyGoogleMobileAdsTestController;
		private MySocialTestController _MySocialTestController;
		private MyGameServiceTestController _MyGameServiceTestController;
		private MyAudioServiceTestController _MyAudioServiceTestController;
		private MyServiceRootController _MyServiceRootController;
		/// <summary>
		/// The name given to Inject matches the name Load uses when it registers the root view
		/// model.
		/// </summary>
		[uFrame.IOC.Inject("MyServiceRoot")]
		public virtual MyServiceRootViewModel MyServiceRoot
		{
			get
			{
				if ( _MyServiceRoot == null)
				{
					// Created through CreateViewModel under the same name on the first read; later
					// reads return that same instance.
					_MyServiceRoot = this.CreateViewModel<MyServiceRootViewModel>("MyServiceRoot");
				}
				return _MyServiceRoot;
			}
			set
			{
				;
			}
		}
		[uFrame.IOC.Inject]
		public virtual MyGoogleMobileAdsTestController MyGoogleMobileAdsTestController
		{
			get
			{
				if ( _MyGoogleMobileAdsTestController == null)
				{
					// Uses Container.CreateInstance so the container builds the controller,
					// instead of a plain constructor call.
					_MyGoogleMobileAdsTestController = Container.CreateInstance(typeof(MyGoogleMobileAdsTestController)) as MyGoogleMobileAdsTestController;
				}
				return _MyGoogleMobileAdsTestController;
			}
			set
			{
				_MyGoogleMobileAdsTestController = value;
			}
		}
		[uFrame.IOC.Inject]
		public virtual MySocialTestController MySocialTestController
		{
			get
			{
				if ( _MySocialTestController == null)
				{
					_MySocialTestController = Container.CreateInstance(typeof(MySocialTestController)) as MySocialTestController;
				}
				return _MySocialTestController;
			}
			set
			{
				_MySocialTestController = value;
			}
		}
		[uFrame.IOC.Inject]
		public virtual MyGameServiceTestController MyGameServiceTestController
		{
			get
			{
				if ( _MyGameServiceTestController == null)
				{
					_MyGameServiceTestController = Container.CreateInstance(typeof(MyGameServiceTestController)) as MyGameServiceTestController;
				}
				return _MyGameServiceTestController;
			}
			set
			{
				_MyGameServiceTestController = value;
			}
		}
		[uFrame.IOC.Inject]
		public virtual MyAudioServiceTestController MyAudioServiceTestController
		{
			get
			{
				if ( _MyAudioServiceTestController == null)
				{
					_MyAudioServiceTestController = Container.CreateInstance(typeof(MyAudioServiceTestController)) as MyAudioServiceTestController;
				}
				return _MyAudioServiceTestController;
			}
			set
			{
				_MyAudioServiceTestController = value;
			}
		}
		[uFrame.IOC.Inject]
		public virtual MyServiceRootController MyServiceRootController
		{
			get
			{
				if ( _MyServiceRootController == null)
				{
					_MyServiceRootController = Container.CreateInstance(typeof(MyServiceRootController)) as MyServiceRootController;
				}
				return _MyServiceRootController;
			}
			set
			{
				_MyServiceRootController = value;
			}
		}
		/// <summary>
		/// Reading each controller property here creates the controller if injection has not
		/// already supplied one. Each manager is registered before its controller.
		/// </summary>
		public override void Load()
		{
			Container.RegisterViewModelManager<MyGoogleMobileAdsTestViewModel>(new ViewModelManager<MyGoogleMobileAdsTestViewModel>());
			Container.RegisterController<MyGoogleMobileAdsTestController>( this.MyGoogleMobileAdsTestController );
			Container.RegisterViewModelManager<MySocialTestViewModel>(new ViewModelManager<MySocialTestViewModel>());
			Container.RegisterController<MySocialTestController>( this.MySocialTestController );
			Container.RegisterViewModelManager<MyGameServiceTestViewModel>(new ViewModelManager<MyGameServiceTestViewModel>());
			Container.RegisterController<MyGameServiceTestController>( this.MyGameServiceTestController );
			Container.RegisterViewModelManager<MyAudioServiceTestViewModel>(new ViewModelManager<MyAudioServiceTestViewModel>());
			Container.RegisterController<MyAudioServiceTestController>( this.MyAudioServiceTestController );
			Container.RegisterViewModelManager<MyServiceRootViewModel>(new ViewModelManager<MyServiceRootViewModel>());
			Container.RegisterController<MyServiceRootController>( this.MyServiceRootController );
			// The root view model is first read, and so created, only at this point, after all
			// controllers have been registered.
			Container.RegisterViewModel(MyServiceRoot, "MyServiceRoot" );
		}
	}
}
