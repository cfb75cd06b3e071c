// Stand-in for UniRx's main-thread scheduler (UniRx): an IScheduler of System.Reactive whose clock is the
// engine's Time.time; due work runs on the main thread in StandIn.Player.FrameUpdate, once per frame.
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using UnityEngine;

namespace UniRx
{
    internal sealed class FrameScheduler : IScheduler, ISchedulerPeriodic, IStopwatchProvider, IServiceProvider
    {
        public static readonly FrameScheduler Instance = new FrameScheduler();

        static readonly DateTimeOffset Epoch = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

        sealed class Item
        {
            public double Due;
            public long Seq;
            public double Period = -1;     // < 0: run once
            public Action Run;
            public bool Cancelled;
        }

        readonly object gate = new object();
        readonly List<Item> items = new List<Item>();
        long nextSeq;
        int lastFrame;

        FrameScheduler()
        {
            StandIn.Player.FrameUpdate += OnFrame;
        }

        static double Clock { get { return Time.time; } }

        /// <summary>
        /// Now is a fixed epoch plus the frame clock Time.time, so absolute due times follow game
        /// time; UniRx's main-thread scheduler reports the wall clock (DateTimeOffset.UtcNow)
        /// instead.
        /// </summary>
        public DateTimeOffset Now { get { return Epoch + TimeSpan.FromSeconds(Clock); } }

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, TimeSpan.Zero, action);
        }

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, dueTime - Now, action);
        }

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var inner = new SingleAssignmentDisposable();
            var item = new Item { Due = Clock + Math.Max(0, dueTime.TotalSeconds) };
            item.Run = () => { inner.Disposable = action(this, state); };
            return Add(item, inner);
        }

        public IDisposable SchedulePeriodic<TState>(TState state, TimeSpan period, Func<TState, TState> action)
        {
            var current = state;
            var seconds = Math.Max(0, period.TotalSeconds);
            var item = new Item { Due = Clock + seconds, Period = seconds };
            item.Run = () => { current = action(current); };
            return Add(item, Disposable.Empty);
        }

        public IStopwatch StartStopwatch()
        {
            return new FrameStopwatch(Clock);
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ISchedulerPeriodic) || serviceType == typeof(IStopwatchProvider)) return this;
            return null;
        }

        IDisposable Add(Item item, IDisposable inner)
        {
            lock (gate)
            {
                DropIfReset();
                item.Seq = nextSeq++;
                items.Add(item);
            }
            return Disposable.Create(() =>
            {
                lock (gate)
                {
                    item.Cancelled = true;
                    items.Remove(item);
                }
                inner.Dispose();
            });
        }

        // StandIn.Player.Reset set the clock back to 0 and destroyed everything: drop the old work (seen at the first
        // work added or frame run after it). Called under the gate.
        void DropIfReset()
        {
            if (Time.frameCount < lastFrame)
            {
                foreach (var item in items) item.Cancelled = true;
                items.Clear();
            }
            lastFrame = Time.frameCount;
        }

        // Runs what is due this frame, earliest first; periodic work at most once a frame.
        void OnFrame()
        {
            var now = Clock;
            List<Item> due = null;
            lock (gate)
            {
                DropIfReset();
                foreach (var item in items)
                {
                    if (item.Due > now) continue;
                    if (due == null) due = new List<Item>();
                    due.Add(item);
                }
                if (due == null) return;
                due.Sort((a, b) => a.Due != b.Due ? a.Due.CompareTo(b.Due) : a.Seq.CompareTo(b.Seq));
                foreach (var item in due)
                {
                    if (item.Period < 0) items.Remove(item);
                    else item.Due = Math.Max(item.Due + item.Period, now + (item.Period > 0 ? 0 : 1e-9));
                }
            }
            foreach (var item in due)
            {
                lock (gate) if (item.Cancelled) continue;
                try { item.Run(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        sealed class FrameStopwatch : IStopwatch
        {
            readonly double start;
            public FrameStopwatch(double start) { this.start = start; }
            public TimeSpan Elapsed { get { return TimeSpan.FromSeconds(Math.Max(0, Clock - start)); } }
        }
    }
}
