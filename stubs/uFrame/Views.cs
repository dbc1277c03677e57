// Stand-in for uFrame's views (uFrame.MVVM: ViewBase, ViewComponent; uFrame.MVVM.Services.ViewService) and its bindings (uFrame.MVVM.Bindings).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Subjects;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.UI;

namespace uFrame.MVVM
{
    // Binding (at KernelLoaded, or at once from InstantiateView): inject if InjectView, fetch the view model
    // through ViewService when none was given, Bind(), then Bind(view) on the ViewComponents under it.
    public abstract class ViewBase : uFrameComponent
    {
        public bool InjectView;
        [NonSerialized] ViewModel _viewModel;
        [NonSerialized] bool _bound;

        public abstract Type ViewModelType { get; }
        public virtual string DefaultIdentifier => null;

        // InstantiateView clones a prefab under this view, hands it the view model, activates it and binds it at once.
        public ViewBase InstantiateView(ViewModel model)
        {
            var prefab = ViewService.FindPrefab(model.GetType());
            if (prefab == null)
            {
                Debug.LogError("uFrame: no view prefab registered for " + model.GetType().Name);
                return null;
            }
            return InstantiateView(prefab, model);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model)
        {
            var go = Instantiate(prefab, transform, false);
            var view = go.GetComponent<ViewBase>();
            if (view == null)
            {
                Debug.LogError("uFrame: prefab " + prefab.name + " has no view");
                Destroy(go);
                return null;
            }
            view.ViewModelObject = model;
            if (!go.activeSelf) go.SetActive(true);
            if (uFrameKernel.IsKernelLoaded) view.BindNow();
            return view;
        }

        public ViewModel ViewModelObject
        {
            get => _viewModel;
            set
            {
                if (ReferenceEquals(_viewModel, value)) return;
                bool rebind = _bound;
                if (rebind) Unbind();
                _viewModel = value;
                if (rebind && value != null) SetupBindings();
            }
        }

        protected virtual void InitializeViewModel(ViewModel model) { }
        internal void InitializeFromService(ViewModel model) => InitializeViewModel(model);

        public virtual void Bind() { }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            BindNow();
        }

        internal void BindNow()
        {
            if (_bound) return;
            if (InjectView) uFrameKernel.Container.Inject(this);
            if (_viewModel == null) ViewService.FetchViewModel(this);
            SetupBindings();
        }

        void SetupBindings()
        {
            _bound = true;
            Bind();
            foreach (var component in GetComponentsInChildren<ViewComponent>(true))
                if (component.View == this) component.Bind(this);
        }

        void Unbind()
        {
            _bound = false;
            DisposeAll();
        }

        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true) =>
            ViewBindings.BindProperty(this, property, changed, onlyWhenChanged);

        // Fires once per frame, during Update, while this view's GameObject is active.
        public IObservable<UniRx.Unit> UpdateAsObservable()
        {
            var trigger = GetComponent<ObservableUpdateTrigger>();
            if (trigger == null) trigger = gameObject.AddComponent<ObservableUpdateTrigger>();
            return trigger.Updates;
        }
    }

    public class ObservableUpdateTrigger : MonoBehaviour
    {
        [NonSerialized] Subject<UniRx.Unit> _subject;
        public IObservable<UniRx.Unit> Updates => _subject ??= new Subject<UniRx.Unit>();
        void Update() => _subject?.OnNext(default(UniRx.Unit));
        void OnDestroy() => _subject?.OnCompleted();
    }

    // Bound by the view it belongs to: the one it was last bound to, else the nearest ViewBase on its GameObject or above.
    public class ViewComponent : MonoBehaviour
    {
        [SerializeField] ViewBase _view;

        public ViewBase View
        {
            get
            {
                if (_view != null) return _view;
                for (var t = transform; t != null; t = t.parent)
                {
                    var v = t.GetComponent<ViewBase>();
                    if (v != null) return v;
                }
                return null;
            }
        }

        public virtual void Bind(ViewBase view) { _view = view; }
    }

    public static class ViewExtensions
    {
        public static bool IsView<TView>(this GameObject gameObject) where TView : ViewBase => gameObject.GetComponent<TView>() != null;

        public static T GetViewModel<T>(this GameObject gameObject) where T : ViewModel
        {
            var view = gameObject.GetComponent<ViewBase>();
            return view == null ? null : view.ViewModelObject as T;
        }
    }
}

namespace uFrame.MVVM.Services
{
    // Scenes register the prefabs InstantiateView(viewModel) clones: RegisterPrefab(prefab) files it under its
    // ViewBase's ViewModelType. Lookup walks the view model's base types; the latest live registration wins.
    public static class ViewService
    {
        static readonly List<(Type viewModelType, GameObject prefab)> _prefabs = new List<(Type, GameObject)>();

        public static void RegisterPrefab(GameObject prefab)
        {
            var view = prefab.GetComponent<ViewBase>();
            if (view == null) throw new ArgumentException("uFrame: " + prefab.name + " has no ViewBase");
            _prefabs.Add((view.ViewModelType, prefab));
        }

        public static GameObject FindPrefab(Type viewModelType)
        {
            for (var t = viewModelType; t != null && t != typeof(object); t = t.BaseType)
                for (int i = _prefabs.Count - 1; i >= 0; i--)
                    if (_prefabs[i].viewModelType == t && _prefabs[i].prefab != null) return _prefabs[i].prefab;
            return null;
        }

        internal static void ResetStatics() => _prefabs.Clear();

        // The view's own view model, else the one registered under its DefaultIdentifier, else a new one made through
        // the controller (registered under the DefaultIdentifier when it has one). InitializeViewModel then runs on it.
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view == null) return null;
            if (view.ViewModelObject != null) return view.ViewModelObject;
            var container = uFrameKernel.Container;
            var id = view.DefaultIdentifier;
            var viewModel = string.IsNullOrEmpty(id) ? null : container.Resolve(view.ViewModelType, id) as ViewModel;
            if (viewModel == null)
            {
                viewModel = MVVMKernelExtensions.CreateViewModel(container, view.ViewModelType, id);
                if (!string.IsNullOrEmpty(id)) container.RegisterInstance(view.ViewModelType, viewModel, id);
            }
            view.ViewModelObject = viewModel;
            view.InitializeFromService(viewModel);
            return viewModel;
        }
    }
}

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        // Calls changed with the current value now, then on every assignment; with onlyWhenChanged, an
        // assignment is skipped when the boxed old and new values are the same object (uFrame's test).
        public static IDisposable BindProperty<T>(this ViewBase view, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            changed(property.Value);
            var d = ObservableExtensions.Subscribe(property, v =>
            {
                if (!onlyWhenChanged || property.LastValue != (object)property.Value) changed(v);
            });
            view.Disposer.Add(d);
            return d;
        }

        // One view per item, parented under parent (or the view), kept in step with adds, removes, replaces and
        // clears; a removed item's view gets removed(view) and is destroyed. viewFirst: the views already under
        // parent supply their view models to the collection first.
        public static IDisposable BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> createView,
            Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst)
        {
            var holder = parent != null ? parent : view.transform;
            var views = new Dictionary<ViewModel, ViewBase>();

            void Add(ViewModel vm, int index)
            {
                if (vm == null || views.ContainsKey(vm)) return;
                var v = createView(vm);
                if (v == null) return;
                v.transform.SetParent(holder, false);
                if (index >= 0 && index < holder.childCount - 1) v.transform.SetSiblingIndex(index);
                views[vm] = v;
                added?.Invoke(v);
            }

            void Remove(ViewModel vm)
            {
                if (vm == null || !views.TryGetValue(vm, out var v)) return;
                views.Remove(vm);
                if (v == null) return;
                removed?.Invoke(v);
                UnityEngine.Object.Destroy(v.gameObject);
            }

            if (viewFirst)
                foreach (Transform child in holder)
                {
                    var childView = child.GetComponent<ViewBase>();
                    if (childView == null) continue;
                    var vm = ViewService.FetchViewModel(childView);
                    if (vm is T item && !collection.Contains(item)) collection.Add(item);
                    views[vm] = childView;
                    added?.Invoke(childView);
                }

            // View first: the scene's views stand for the collection; items already in it get no new view.
            int i = 0;
            if (!viewFirst)
                foreach (var item in new List<T>(collection)) Add(item as ViewModel, i++);

            var subscription = ObservableExtensions.Subscribe(collection, e =>
            {
                if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Add)
                    foreach (var old in e.OldItems) Remove(old as ViewModel);
                if (e.Action == NotifyCollectionChangedAction.Reset)
                    foreach (var vm in new List<ViewModel>(views.Keys)) if (!(vm is T t && collection.Contains(t))) Remove(vm);
                if (e.NewItems != null)
                    for (int j = 0; j < e.NewItems.Count; j++) Add(e.NewItems[j] as ViewModel, e.NewStartingIndex + j);
            });
            view.Disposer.Add(subscription);
            return subscription;
        }

        public static T EnsureComponent<T>(this GameObject gameObject) where T : Component
        {
            var c = gameObject.GetComponent<T>();
            return c != null ? c : gameObject.AddComponent<T>();
        }
    }

    public static class UGUIExtensions
    {
        public static IDisposable BindButtonToHandler(this ViewBase view, Button button, Action onClick)
        {
            bool live = true;
            button.onClick.AddListener(() => { if (live) onClick(); });
            return Own(view, () => live = false);
        }

        // A click sends a new command through the signal; Signal fills in its owner as Sender.
        public static IDisposable BindButtonToCommand<TSignalType>(this ViewBase view, Button button, Signal<TSignalType> signal)
            where TSignalType : ViewModelCommand, new()
        {
            bool live = true;
            button.onClick.AddListener(() => { if (live) signal.OnNext(new TSignalType()); });
            return Own(view, () => live = false);
        }

        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            bool live = true, busy = false;
            toggle.isOn = property.Value;
            toggle.onValueChanged.AddListener(v => { if (live && !busy) { busy = true; try { property.Value = v; } finally { busy = false; } } });
            var sub = ObservableExtensions.Subscribe(property, v => { if (!busy && toggle.isOn != v) { busy = true; try { toggle.isOn = v; } finally { busy = false; } } });
            return Own(view, () => { live = false; sub.Dispose(); });
        }

        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            bool live = true, busy = false;
            slider.value = property.Value;
            slider.onValueChanged.AddListener(v => { if (live && !busy) { busy = true; try { property.Value = v; } finally { busy = false; } } });
            var sub = ObservableExtensions.Subscribe(property, v => { if (!busy && slider.value != v) { busy = true; try { slider.value = v; } finally { busy = false; } } });
            return Own(view, () => { live = false; sub.Dispose(); });
        }

        public static IObservable<UniRx.Unit> AsClickObservable(this Button button) =>
            System.Reactive.Linq.Observable.Create<UniRx.Unit>(observer =>
            {
                bool live = true;
                button.onClick.AddListener(() => { if (live) observer.OnNext(default(UniRx.Unit)); });
                return () => live = false;
            });

        static IDisposable Own(ViewBase view, Action dispose)
        {
            var d = System.Reactive.Disposables.Disposable.Create(dispose);
            view?.Disposer.Add(d);
            return d;
        }
    }
}
