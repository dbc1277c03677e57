// Stand-in for UniRx's main-thread scheduler: a System.Reactive scheduler whose clock is the engine's scaled Time.time,
// run once a frame from Engine.FrameUpdated; pending work is dropped on Engine.Reset.
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using UnityEngine;

namespace UniRx
{
    sealed class FrameScheduler : IScheduler, ISchedulerPeriodic, IServiceProvider
    {
        internal static readonly FrameScheduler Instance = new FrameScheduler();

        const double Epsilon = 1e-4;
        static readonly DateTimeOffset Epoch = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

        sealed class Item : IDisposable
        {
            public double Due;
            public long Seq;
            public Action Run;
            public bool Cancelled;
            public void Dispose() => Cancelled = true;
        }

        readonly List<Item> _queue = new List<Item>();
        readonly List<Action> _everyFrame = new List<Action>();
        long _seq;

        FrameScheduler()
        {
            Engine.FrameUpdated += Tick;
            Engine.Resetting += () => { _queue.Clear(); _everyFrame.Clear(); };
        }

        static double Clock => Time.time;

        /// <summary>
        /// Now is a fixed epoch plus scaled game time, so it stands still while time is paused and
        /// does not follow the wall clock, unlike UniRx's main-thread scheduler, whose Now is the
        /// current UTC time; absolute due times passed to Schedule are measured on this clock.
        /// </summary>
        public DateTimeOffset Now => Epoch + TimeSpan.FromSeconds(Clock);

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action) =>
            Schedule(state, TimeSpan.Zero, action);

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action) =>
            Schedule(state, dueTime - Now, action);

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var result = new SingleAssignmentDisposable();
            var item = Enqueue(Clock + Math.Max(0, dueTime.TotalSeconds), () => result.Disposable = action(this, state));
            return StableCompositeDisposable.Create(item, result);
        }

        public IDisposable SchedulePeriodic<TState>(TState state, TimeSpan period, Func<TState, TState> action)
        {
            double step = Math.Max(period.TotalSeconds, 0.001);
            var current = state;
            bool stopped = false;
            Item item = null;
            void Arm(double due) => item = Enqueue(due, () =>
            {
                if (stopped) return;
                current = action(current);
                if (!stopped) Arm(due + step);
            });
            Arm(Clock + step);
            return Disposable.Create(() => { stopped = true; item.Cancelled = true; });
        }

        // How System.Reactive finds ISchedulerPeriodic (used by Interval).
        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        internal IDisposable OnEveryFrame(Action action)
        {
            _everyFrame.Add(action);
            return Disposable.Create(() => _everyFrame.Remove(action));
        }

        Item Enqueue(double due, Action run)
        {
            var item = new Item { Due = due, Seq = _seq++, Run = run };
            _queue.Add(item);
            return item;
        }

        // Runs everything due by now in time order, including work scheduled by the work itself.
        void Tick()
        {
            foreach (var action in _everyFrame.ToArray())
                if (_everyFrame.Contains(action)) Guard(action);
            while (true)
            {
                _queue.RemoveAll(i => i.Cancelled);
                Item next = null;
                foreach (var i in _queue)
                    if (i.Due <= Clock + Epsilon && (next == null || i.Due < next.Due || (i.Due == next.Due && i.Seq < next.Seq)))
                        next = i;
                if (next == null) return;
                _queue.Remove(next);
                Guard(next.Run);
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
