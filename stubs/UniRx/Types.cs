// Stand-in for UniRx's Unit and CompositeDisposable (the latter wraps System.Reactive's), plus the UniRx sub-namespaces the game imports.
using System;

namespace UniRx
{
    [Serializable]
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    // Clear disposes every item and empties the set; the set stays usable.
    public sealed class CompositeDisposable
    {
        readonly System.Reactive.Disposables.CompositeDisposable _inner = new System.Reactive.Disposables.CompositeDisposable();

        public void Add(IDisposable item) => _inner.Add(item);
        public void Clear() => _inner.Clear();
    }
}

// Imported by the game but nothing in them is used.
namespace UniRx.Triggers { public static class UniRxTriggersPlaceholder { } }
namespace UniRx.Operators { public static class UniRxOperatorsPlaceholder { } }
namespace UniRx.Diagnostics { public static class UniRxDiagnosticsPlaceholder { } }
namespace UniRx.Collections.Generic { public static class UniRxCollectionsPlaceholder { } }
