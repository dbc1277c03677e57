// Stand-in for UniRx's Unit and CompositeDisposable (the latter wraps System.Reactive's), plus the UniRx sub-namespaces the game imports.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    // Clear disposes every item and empties the set; the set stays usable. Adding to a disposed set disposes the item.
    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        readonly System.Reactive.Disposables.CompositeDisposable _inner = new System.Reactive.Disposables.CompositeDisposable();

        public int Count => _inner.Count;
        public bool IsReadOnly => false;
        public bool IsDisposed => _inner.IsDisposed;
        public void Add(IDisposable item) => _inner.Add(item);
        public bool Remove(IDisposable item) => _inner.Remove(item);
        public void Clear() => _inner.Clear();
        public bool Contains(IDisposable item) => _inner.Contains(item);
        public void CopyTo(IDisposable[] array, int arrayIndex) => _inner.CopyTo(array, arrayIndex);
        public IEnumerator<IDisposable> GetEnumerator() => _inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() => _inner.Dispose();
    }
}

// Imported by the game but nothing in them is used.
namespace UniRx.Triggers { public static class UniRxTriggersPlaceholder { } }
namespace UniRx.Operators { public static class UniRxOperatorsPlaceholder { } }
namespace UniRx.Diagnostics { public static class UniRxDiagnosticsPlaceholder { } }
namespace UniRx.Collections.Generic { public static class UniRxCollectionsPlaceholder { } }
