// Stand-in for uFrame's kernel (uFrame.Kernel): event aggregator, kernel boot, system loaders, services, components, scenes and scene commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }

    // One subject per event type. An event goes to the subscribers of its runtime type (so events built by
    // reflection and published as object still arrive) and, when that differs, of the static type too.
    public class UFEventAggregator : IEventAggregator
    {
        class Channel { public object Subject; public Action<object> Push; }
        readonly Dictionary<Type, Channel> _channels = new Dictionary<Type, Channel>();

        Channel Get<T>()
        {
            if (!_channels.TryGetValue(typeof(T), out var c))
            {
                var s = new Subject<T>();
                _channels[typeof(T)] = c = new Channel { Subject = s, Push = o => s.OnNext((T)o) };
            }
            return c;
        }

        public IObservable<TEvent> GetEvent<TEvent>() => (Subject<TEvent>)Get<TEvent>().Subject;

        public void Publish<TEvent>(TEvent evt)
        {
            var runtime = (object)evt == null ? typeof(TEvent) : evt.GetType();
            if (_channels.TryGetValue(runtime, out var c)) c.Push(evt);
            if (runtime != typeof(TEvent) && typeof(TEvent) != typeof(object) && _channels.TryGetValue(typeof(TEvent), out var s)) s.Push(evt);
        }
    }

    public interface IDisposableContainer { ICollection<IDisposable> Disposer { get; } }

    public static class DisposableContainerExtensions
    {
        public static IDisposable DisposeWith(this IDisposable disposable, IDisposableContainer container)
        {
            container.Disposer.Add(disposable);
            return disposable;
        }
    }

    public interface ISystemService { void Setup(); }

    public struct LoadSceneCommand { public string SceneName { get; set; } }
    public struct UnloadSceneCommand { public string SceneName { get; set; } }

    // Plain (non-MonoBehaviour) service: Controller derives from it.
    public abstract class SystemService : ISystemService
    {
        [Inject] public IEventAggregator EventAggregator { get; set; }
        public virtual void Setup() { }
        public IObservable<TEvent> OnEvent<TEvent>() => (EventAggregator ?? uFrameKernel.EventAggregator).GetEvent<TEvent>();
        public void Publish<TEvent>(TEvent evt) => (EventAggregator ?? uFrameKernel.EventAggregator).Publish(evt);
    }

    // The kernel's own service: LoadSceneCommand / UnloadSceneCommand load and unload scenes additively.
    public class SceneManagementService : SystemService
    {
        public override void Setup()
        {
            base.Setup();
            // Scenes load at once through SceneManager.LoadScene, with no scene loaders and no
            // scene events published, unlike uFrame's SceneManagementService, which loads scenes
            // asynchronously through its scene loaders.
            OnEvent<LoadSceneCommand>().Subscribe(c => SceneManager.LoadScene(c.SceneName, LoadSceneMode.Additive));
            OnEvent<UnloadSceneCommand>().Subscribe(c => SceneManager.UnloadSceneAsync(c.SceneName));
        }
    }

    // Disposables added with DisposeWith(component) are disposed when the component is destroyed.
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        [NonSerialized] List<IDisposable> _disposer;
        public ICollection<IDisposable> Disposer => _disposer ??= new List<IDisposable>();

        internal void DisposeAll()
        {
            if (_disposer == null) return;
            var items = _disposer.ToArray();
            _disposer.Clear();
            foreach (var d in items) d.Dispose();
        }

        protected virtual void OnDestroy() => DisposeAll();

        // OnEvent is also reached by reflection (by name, no parameters) from the game's event components.
        public IObservable<TEvent> OnEvent<TEvent>() => uFrameKernel.EventAggregator.GetEvent<TEvent>();
        public void Publish<TEvent>(TEvent evt) => uFrameKernel.EventAggregator.Publish(evt);

        // KernelLoaded runs at once when the kernel is up, else when the kernel finishes booting.
        protected virtual IEnumerator Start()
        {
            uFrameKernel.WhenLoaded(this);
            yield break;
        }

        public virtual void KernelLoaded() { }
    }

    public class SystemServiceMonoBehavior : uFrameComponent, ISystemService
    {
        public virtual void Setup() { }
    }

    public class SystemLoader : MonoBehaviour
    {
        public UFrameContainer Container => uFrameKernel.Container;
        public virtual void Load() { }
    }

    public class SceneSettings<T> { }

    // A scene's root component. Starting a scene when no kernel exists loads the kernel scene additively.
    public class Scene : uFrameComponent
    {
        internal static bool KernelRequested;

        public virtual string DefaultKernelScene => "KernelScene";
        [field: NonSerialized] public object Settings { get; set; }

        protected override IEnumerator Start()
        {
            if (!uFrameKernel.IsKernelLoaded && uFrameKernel.Instance == null && !KernelRequested && FindObjectOfType<uFrameKernel>() == null)
            {
                KernelRequested = true;
                SceneManager.LoadScene(DefaultKernelScene, LoadSceneMode.Additive);
            }
            return base.Start();
        }
    }

    // Boot (first frame of its Start, synchronously): loaders' Load, services registered, everything injected,
    // Setup on every service (controllers included), IsKernelLoaded, then KernelLoaded() on each uFrameComponent
    // that started earlier.
    public class uFrameKernel : MonoBehaviour
    {
        static UFrameContainer _container;
        static IEventAggregator _eventAggregator;
        static readonly List<uFrameComponent> _waiting = new List<uFrameComponent>();

        static uFrameKernel() { Engine.Resetting += ResetStatics; }

        public static UFrameContainer Container { get { if (_container == null) CreateContainer(); return _container; } }
        public static IEventAggregator EventAggregator { get { if (_container == null) CreateContainer(); return _eventAggregator; } }
        public static bool IsKernelLoaded { get; private set; }
        public static uFrameKernel Instance { get; private set; }

        static void CreateContainer()
        {
            _eventAggregator = new UFEventAggregator();
            _container = new UFrameContainer();
            _container.RegisterInstance(typeof(IEventAggregator), _eventAggregator);
        }

        static void ResetStatics()
        {
            _container = null; _eventAggregator = null; IsKernelLoaded = false; Instance = null;
            _waiting.Clear();
            Scene.KernelRequested = false;
            uFrame.MVVM.Services.ViewService.ResetStatics();
        }

        internal static void WhenLoaded(uFrameComponent c)
        {
            if (IsKernelLoaded) c.KernelLoaded();
            else if (!_waiting.Contains(c)) _waiting.Add(c);
        }

        // The kernel outlives scene changes: a single-mode load keeps it and its services.
        void Awake()
        {
            if (Instance == null) Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void OnDestroy()
        {
            if (Instance == this) Instance = null;
        }

        IEnumerator Start()
        {
            if (Instance != this || IsKernelLoaded) yield break;
            var container = Container;
            container.RegisterInstance(typeof(uFrameKernel), this);
            var sceneService = new SceneManagementService();
            container.Inject(sceneService);
            RegisterService(sceneService, typeof(SceneManagementService));

            foreach (var loader in GetComponentsInChildren<SystemLoader>())
            {
                container.Inject(loader);
                loader.Load();
            }

            foreach (var service in GetComponentsInChildren<SystemServiceMonoBehavior>())
            {
                for (var t = service.GetType(); t != typeof(SystemServiceMonoBehavior); t = t.BaseType)
                    container.RegisterInstance(t, service);
                RegisterService(service, service.GetType());
            }

            container.InjectAll();
            foreach (var loader in GetComponentsInChildren<SystemLoader>()) container.Inject(loader);

            var services = container.ResolveAll(typeof(ISystemService)).Cast<ISystemService>().ToList();
            foreach (var s in services) Guard(s.Setup, s);

            IsKernelLoaded = true;
            var waiting = _waiting.ToList();
            _waiting.Clear();
            foreach (var c in waiting)
                if (c != null) Guard(c.KernelLoaded, c);
        }

        internal static void RegisterService(ISystemService service, Type type) =>
            Container.RegisterInstance(typeof(ISystemService), service, type.Name);

        static void Guard(Action a, object who)
        {
            try { a(); }
            catch (Exception e) { Debug.LogError("uFrame: " + who.GetType().Name + " failed: " + e); }
        }
    }
}
