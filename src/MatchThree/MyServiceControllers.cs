using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Tracks every MyServiceRoot view model in the injected manager:
    /// added on Initialize, removed on disposal.
    /// </summary>
    public class MyServiceRootControllerBase : Controller
    {
        [Inject("MyServiceRoot")]
        public IViewModelManager MyServiceRootViewModelManager { get; set; }

        /// <summary>
        /// The shared instance, injected under "MyServiceRoot".
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot { get; set; }

        public IEnumerable<MyServiceRootViewModel> MyServiceRootViewModels
        {
            get
            {
                return MyServiceRootViewModelManager.OfType<MyServiceRootViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMyServiceRoot((MyServiceRootViewModel)viewModel);
        }

        public virtual MyServiceRootViewModel CreateMyServiceRoot()
        {
            return (MyServiceRootViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new MyServiceRootViewModel(EventAggregator);
        }

        public virtual void InitializeMyServiceRoot(MyServiceRootViewModel viewModel)
        {
            MyServiceRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyServiceRootViewModelManager.Remove(viewModel);
        }
    }

    public class MyServiceRootController : MyServiceRootControllerBase
    {
        public override void InitializeMyServiceRoot(MyServiceRootViewModel viewModel)
        {
            base.InitializeMyServiceRoot(viewModel);
        }
    }

    /// <summary>
    /// Tracks every MyGoogleMobileAdsTest view model in the injected manager:
    /// added on Initialize, removed on disposal.
    /// </summary>
    public class MyGoogleMobileAdsTestControllerBase : Controller
    {
        [Inject("MyGoogleMobileAdsTest")]
        public IViewModelManager MyGoogleMobileAdsTestViewModelManager { get; set; }

        /// <summary>
        /// The shared root view model, injected under "MyServiceRoot".
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot { get; set; }

        public IEnumerable<MyGoogleMobileAdsTestViewModel> MyGoogleMobileAdsTestViewModels
        {
            get
            {
                return MyGoogleMobileAdsTestViewModelManager.OfType<MyGoogleMobileAdsTestViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMyGoogleMobileAdsTest((MyGoogleMobileAdsTestViewModel)viewModel);
        }

        public virtual MyGoogleMobileAdsTestViewModel CreateMyGoogleMobileAdsTest()
        {
            return (MyGoogleMobileAdsTestViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new MyGoogleMobileAdsTestViewModel(EventAggregator);
        }

        public virtual void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
        {
            MyGoogleMobileAdsTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyGoogleMobileAdsTestViewModelManager.Remove(viewModel);
        }
    }

    public class MyGoogleMobileAdsTestController : MyGoogleMobileAdsTestControllerBase
    {
        public override void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
        {
            base.InitializeMyGoogleMobileAdsTest(viewModel);
        }
    }

    /// <summary>
    /// Tracks every MySocialTest view model in the injected manager:
    /// added on Initialize, removed on disposal.
    /// </summary>
    public class MySocialTestControllerBase : Controller
    {
        [Inject("MySocialTest")]
        public IViewModelManager MySocialTestViewModelManager { get; set; }

        /// <summary>
        /// The shared root view model, injected under "MyServiceRoot".
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot { get; set; }

        public IEnumerable<MySocialTestViewModel> MySocialTestViewModels
        {
            get
            {
                return MySocialTestViewModelManager.OfType<MySocialTestViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMySocialTest((MySocialTestViewModel)viewModel);
        }

        public virtual MySocialTestViewModel CreateMySocialTest()
        {
            return (MySocialTestViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new MySocialTestViewModel(EventAggregator);
        }

        public virtual void InitializeMySocialTest(MySocialTestViewModel viewModel)
        {
            MySocialTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MySocialTestViewModelManager.Remove(viewModel);
        }
    }

    public class MySocialTestController : MySocialTestControllerBase
    {
        public override void InitializeMySocialTest(MySocialTestViewModel viewModel)
        {
            base.InitializeMySocialTest(viewModel);
        }
    }

    /// <summary>
    /// Tracks every MyGameServiceTest view model in the injected manager:
    /// added on Initialize, removed on disposal.
    /// </summary>
    public class MyGameServiceTestControllerBase : Controller
    {
        [Inject("MyGameServiceTest")]
        public IViewModelManager MyGameServiceTestViewModelManager { get; set; }

        /// <summary>
        /// The shared root view model, injected under "MyServiceRoot".
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot { get; set; }

        public IEnumerable<MyGameServiceTestViewModel> MyGameServiceTestViewModels
        {
            get
            {
                return MyGameServiceTestViewModelManager.OfType<MyGameServiceTestViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMyGameServiceTest((MyGameServiceTestViewModel)viewModel);
        }

        public virtual MyGameServiceTestViewModel CreateMyGameServiceTest()
        {
            return (MyGameServiceTestViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new MyGameServiceTestViewModel(EventAggregator);
        }

        public virtual void InitializeMyGameServiceTest(MyGameServiceTestViewModel viewModel)
        {
            MyGameServiceTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyGameServiceTestViewModelManager.Remove(viewModel);
        }
    }

    public class MyGameServiceTestController : MyGameServiceTestControllerBase
    {
        public override void InitializeMyGameServiceTest(MyGameServiceTestViewModel viewModel)
        {
            base.InitializeMyGameServiceTest(viewModel);
        }
    }

    /// <summary>
    /// Tracks every MyAudioServiceTest view model in the injected manager:
    /// added on Initialize, removed on disposal.
    /// </summary>
    public class MyAudioServiceTestControllerBase : Controller
    {
        [Inject("MyAudioServiceTest")]
        public IViewModelManager MyAudioServiceTestViewModelManager { get; set; }

        /// <summary>
        /// The shared root view model, injected under "MyServiceRoot".
        /// </summary>
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot { get; set; }

        public IEnumerable<MyAudioServiceTestViewModel> MyAudioServiceTestViewModels
        {
            get
            {
                return MyAudioServiceTestViewModelManager.OfType<MyAudioServiceTestViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeMyAudioServiceTest((MyAudioServiceTestViewModel)viewModel);
        }

        public virtual MyAudioServiceTestViewModel CreateMyAudioServiceTest()
        {
            return (MyAudioServiceTestViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new MyAudioServiceTestViewModel(EventAggregator);
        }

        public virtual void InitializeMyAudioServiceTest(MyAudioServiceTestViewModel viewModel)
        {
            MyAudioServiceTestViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            MyAudioServiceTestViewModelManager.Remove(viewModel);
        }
    }

    public class MyAudioServiceTestController : MyAudioServiceTestControllerBase
    {
        public override void InitializeMyAudioServiceTest(MyAudioServiceTestViewModel viewModel)
        {
            base.InitializeMyAudioServiceTest(viewModel);
        }
    }
}
