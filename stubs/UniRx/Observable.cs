// Stand-in for UniRx's Observable, Subscribe and AddTo: Rx operators handed to System.Reactive; coroutine, timer and per-frame sources run on the engine's frame loop.
using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Threading;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        // Each subscription starts the coroutine on the engine's ownerless runner; it pushes one Unit when the
        // coroutine ends, then completes. Disposing stops the coroutine.
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine) =>
            FromCoroutine<Unit>((observer, token) => Wrap(coroutine(), observer, token));

        // The coroutine drives the observer itself; the token is cancelled when the subscription is disposed.
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine) =>
            Rx.Create<T>(observer =>
            {
                var cts = new CancellationTokenSource();
                var running = Engine.StartCoroutine(coroutine(observer, cts.Token));
                return Disposable.Create(() =>
                {
                    cts.Cancel();
                    Engine.StopCoroutine(running);
                });
            });

        static IEnumerator Wrap(IEnumerator inner, IObserver<Unit> observer, CancellationToken token)
        {
            while (true)
            {
                if (token.IsCancellationRequested) yield break;
                bool more;
                try { more = inner.MoveNext(); }
                catch (Exception e) { observer.OnError(e); yield break; }
                if (!more) break;
                yield return inner.Current;
            }
            if (token.IsCancellationRequested) yield break;
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        // Every source value starts the coroutine; the result completes when the source and all coroutines have.
        public static IObservable<Unit> SelectMany<T>(this IObservable<T> source, Func<IEnumerator> selector) =>
            Rx.SelectMany(source, _ => FromCoroutine(selector));

        public static IObservable<Unit> SelectMany<T>(this IObservable<T> source, IEnumerator coroutine) =>
            Rx.SelectMany(source, _ => FromCoroutine(() => coroutine));

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) => Rx.Select(source, selector);

        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => Rx.Take(source, count);

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source) => Rx.DistinctUntilChanged(source);

        // Scaled game time, advanced by the frame loop (see FrameScheduler).
        public static IObservable<long> Timer(TimeSpan dueTime) => Rx.Timer(dueTime, FrameScheduler.Instance);

        public static IObservable<long> Interval(TimeSpan period) => Rx.Interval(period, FrameScheduler.Instance);

        // Pushes Time.frameCount once a frame, after Update.
        public static IObservable<long> EveryUpdate() => Rx.Create<long>(observer => FrameScheduler.Instance.OnEveryFrame(() => observer.OnNext(Time.frameCount)));
    }

    public static class ObservableExtensions
    {
        // Order matters: the game reflects GetMethods()[1] and expects the Action<T> overload.
        public static IDisposable Subscribe<T>(this IObservable<T> source) =>
            source.Subscribe(System.Reactive.Observer.Create<T>(_ => { }));

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) =>
            source.Subscribe(System.Reactive.Observer.Create(onNext));
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
        {
            if (container == null) throw new ArgumentNullException(nameof(container));
            container.Add(disposable);
            return disposable;
        }
    }
}
