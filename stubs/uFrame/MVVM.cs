// Stand-in for uFrame's MVVM core (uFrame.MVVM): ViewModel, P<T>, Signal<T>, commands, ModelCollection<T>, managers, Controller and the kernel extensions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;

namespace uFrame.MVVM
{
    // A P<T> or a ModelCollection<T>, as ToComputed dependencies and in ViewModelPropertyInfo.
    public interface IObservableProperty { IDisposable SubscribeObject(Action<object> onChanged); }

    // Every assignment notifies (equal values included); subscribing does not replay the current value.
    public class P<T> : ISubject<T>, IObservableProperty
    {
        T _value;
        Subject<T> _subject;

        public P() { }
        /// <summary>
        /// The owner and property name are ignored in this stub, unlike uFrame's P&lt;T&gt;, which
        /// keeps them as its Owner and PropertyName.
        /// </summary>
        public P(ViewModel owner, string propertyName) { }

        // The value before the last assignment, boxed at that assignment.
        internal object LastValue { get; private set; }

        public T Value
        {
            get => _value;
            set { LastValue = _value; _value = value; _subject?.OnNext(value); }
        }

        public IDisposable Subscribe(IObserver<T> observer) => (_subject ??= new Subject<T>()).Subscribe(observer);
        public void OnNext(T value) => Value = value;
        public void OnError(Exception error) => _subject?.OnError(error);
        public void OnCompleted() => _subject?.OnCompleted();

        IDisposable IObservableProperty.SubscribeObject(Action<object> onChanged) => ObservableExtensions.Subscribe(this, v => onChanged(v));

        // Sets Value from compute now and again whenever any dependency is assigned.
        public IDisposable ToComputed(Func<T> compute, params IObservableProperty[] dependents)
        {
            var subscriptions = new CompositeDisposable();
            foreach (var d in dependents ?? new IObservableProperty[0])
                if (d != null) subscriptions.Add(d.SubscribeObject(_ => Value = compute()));
            Value = compute();
            return subscriptions;
        }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal { }

    // OnNext: a command with no Sender gets the owning view model; then the controller's Action, then subscribers.
    public class Signal<TClass> : IObservable<TClass>, ISignal where TClass : ViewModelCommand, new()
    {
        readonly ViewModel _owner;
        Subject<TClass> _subject;

        public Signal(ViewModel owner) { _owner = owner; }

        public System.Action<TClass> Action { get; set; }

        public void OnNext(TClass command)
        {
            command = command ?? new TClass();
            if (command.Sender == null) command.Sender = _owner;
            Action?.Invoke(command);
            _subject?.OnNext(command);
        }

        public IDisposable Subscribe(IObserver<TClass> observer) => (_subject ??= new Subject<TClass>()).Subscribe(observer);
    }

    public class UFNotifyCollectionChangedEventArgs
    {
        public UFNotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, IList oldItems, int newIndex)
        {
            Action = action; NewItems = newItems; OldItems = oldItems; NewStartingIndex = newIndex;
        }
        public NotifyCollectionChangedAction Action { get; }
        public IList NewItems { get; }
        public IList OldItems { get; }
        public int NewStartingIndex { get; }
    }

    // Clear raises Reset with the removed items in OldItems.
    public class ModelCollection<T> : Collection<T>, IObservable<UFNotifyCollectionChangedEventArgs>, IObservableProperty
    {
        Subject<UFNotifyCollectionChangedEventArgs> _subject;

        public ModelCollection() { }
        /// <summary>
        /// The owner and property name are ignored in this stub, unlike uFrame's
        /// ModelCollection&lt;T&gt;, which keeps them as its Owner and PropertyName.
        /// </summary>
        public ModelCollection(ViewModel owner, string propertyName) { }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null) return;
            foreach (var item in items.ToList()) Add(item);
        }

        void Raise(NotifyCollectionChangedAction action, IList newItems, IList oldItems, int newIndex) =>
            _subject?.OnNext(new UFNotifyCollectionChangedEventArgs(action, newItems, oldItems, newIndex));

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Raise(NotifyCollectionChangedAction.Add, new List<T> { item }, null, index);
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            Raise(NotifyCollectionChangedAction.Remove, null, new List<T> { old }, -1);
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            base.SetItem(index, item);
            Raise(NotifyCollectionChangedAction.Replace, new List<T> { item }, new List<T> { old }, index);
        }

        protected override void ClearItems()
        {
            var old = new List<T>(this);
            base.ClearItems();
            Raise(NotifyCollectionChangedAction.Reset, null, old, -1);
        }

        public IDisposable Subscribe(IObserver<UFNotifyCollectionChangedEventArgs> observer) =>
            (_subject ??= new Subject<UFNotifyCollectionChangedEventArgs>()).Subscribe(observer);

        IDisposable IObservableProperty.SubscribeObject(Action<object> onChanged) => ObservableExtensions.Subscribe(this, _ => onChanged(this));
    }

    // What the game's FillProperties / FillCommands overrides list; nothing reads the lists.
    public class ViewModelPropertyInfo
    {
        /// <summary>
        /// Every argument is dropped, so this stub exposes none of the property, element,
        /// collection, enum or computed flags that uFrame's ViewModelPropertyInfo keeps.
        /// </summary>
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed) { }
    }

    public class ViewModelCommandInfo
    {
        /// <summary>
        /// The name and signal are dropped in this stub, unlike uFrame's ViewModelCommandInfo,
        /// which keeps them for reading back.
        /// </summary>
        public ViewModelCommandInfo(string name, ISignal signal) { }
        public Type ParameterType { get; set; }
    }

    // The constructor calls Bind(), which creates the P/Signal/ModelCollection members.
    public abstract class ViewModel : IDisposableContainer
    {
        List<IDisposable> _disposer;

        /// <summary>
        /// The aggregator argument is ignored and not stored, unlike uFrame's ViewModel, which
        /// keeps it as its Aggregator; the only step taken is calling Bind.
        /// </summary>
        protected ViewModel(IEventAggregator aggregator) => Bind();

        public string Identifier { get; set; }
        public ICollection<IDisposable> Disposer => _disposer ??= new List<IDisposable>();

        public virtual void Bind() { }
        public virtual void Read(ISerializerStream stream) { }
        public virtual void Write(ISerializerStream stream) { }
        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }
    }

    public interface IViewModelManager : IEnumerable<ViewModel>
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<TViewModel> : IViewModelManager { }

    public class ViewModelManager<TViewModel> : IViewModelManager<TViewModel>
    {
        readonly List<ViewModel> _items = new List<ViewModel>();
        public void Add(ViewModel viewModel) => _items.Add(viewModel);
        public void Remove(ViewModel viewModel) => _items.Remove(viewModel);
        public IEnumerator<ViewModel> GetEnumerator() => _items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // Create(identifier) = CreateEmpty, set Identifier, inject the view model's [Inject] members, Initialize.
    public abstract class Controller : SystemService
    {
        [Inject] public UFrameContainer Container { get; set; }

        public abstract ViewModel CreateEmpty();

        public virtual ViewModel Create(string identifier)
        {
            var viewModel = CreateEmpty();
            viewModel.Identifier = identifier;
            (Container ?? uFrameKernel.Container).Inject(viewModel);
            Initialize(viewModel);
            return viewModel;
        }

        public virtual void Initialize(ViewModel viewModel) { }
        // Overridden by the game's controllers; nothing here disposes view models, so it is not called.
        public virtual void DisposingViewModel(ViewModel viewModel) { }
    }

    public static class MVVMKernelExtensions
    {
        // Registered under its type, as Controller and as a kernel service (both named by its type name, so a
        // second controller of the same type replaces the first); injected now, set up by the kernel boot.
        public static void RegisterController<TController>(this UFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterInstance(typeof(TController), controller);
            if (controller.GetType() != typeof(TController)) container.RegisterInstance(controller.GetType(), controller);
            container.RegisterInstance(typeof(Controller), controller, controller.GetType().Name);
            container.RegisterInstance(typeof(ISystemService), controller, controller.GetType().Name);
            container.Inject(controller);
            if (uFrameKernel.IsKernelLoaded) controller.Setup();
        }

        // Also registered as IViewModelManager named after the view model minus "ViewModel" (what [Inject("BallShoot_Ball")] asks for).
        public static void RegisterViewModelManager<TViewModel>(this UFrameContainer container, IViewModelManager<TViewModel> manager)
        {
            container.RegisterInstance(typeof(IViewModelManager<TViewModel>), manager);
            container.RegisterInstance(typeof(IViewModelManager), manager, Stem(typeof(TViewModel).Name, "ViewModel"));
        }

        public static void RegisterViewModel<TViewModel>(this UFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            container.RegisterInstance(typeof(TViewModel), viewModel, identifier);
            if (viewModel.GetType() != typeof(TViewModel)) container.RegisterInstance(viewModel.GetType(), viewModel, identifier);
        }

        public static TViewModel CreateViewModel<TViewModel>(this SystemLoader loader, string identifier) where TViewModel : ViewModel =>
            (TViewModel)CreateViewModel(loader.Container, typeof(TViewModel), identifier);

        // Through the controller registered for that view model type (by name: XController/XControllerBase for
        // XViewModel), else constructed by the container. An empty identifier gets a new GUID.
        public static ViewModel CreateViewModel(UFrameContainer container, Type viewModelType, string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) identifier = Guid.NewGuid().ToString();
            var controller = FindController(container, viewModelType);
            if (controller != null) return controller.Create(identifier);
            var viewModel = (ViewModel)container.CreateInstance(viewModelType);
            viewModel.Identifier = identifier;
            return viewModel;
        }

        static readonly Dictionary<Type, Type> _probed = new Dictionary<Type, Type>();

        static Controller FindController(UFrameContainer container, Type viewModelType)
        {
            var controllers = container.ResolveAll(typeof(Controller)).Cast<Controller>().ToList();
            for (int depth = 0; depth < 8; depth++)
                foreach (var c in controllers)
                {
                    var t = c.GetType();
                    for (int i = 0; i < depth && t != null; i++) t = t.BaseType;
                    if (t == null || t == typeof(Controller) || !typeof(Controller).IsAssignableFrom(t)) continue;
                    if (Stem(Stem(t.Name, "Base"), "Controller") + "ViewModel" == viewModelType.Name) return c;
                }
            foreach (var c in controllers)
            {
                if (!_probed.TryGetValue(c.GetType(), out var made)) _probed[c.GetType()] = made = c.CreateEmpty()?.GetType();
                if (made == viewModelType) return c;
            }
            return null;
        }

        static string Stem(string name, string suffix) => name.EndsWith(suffix) ? name.Substring(0, name.Length - suffix.Length) : name;
    }
}
