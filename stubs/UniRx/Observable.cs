// Stand-in for UniRx.Observable (UniRx): the factories and operators src calls, handing on to
// System.Reactive; time runs on the engine's frame clock (Time.time) on the main thread.
using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using RxObservable = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        // Emits 0 once when dueTime has passed on the frame clock, then completes.
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return RxObservable.Timer(dueTime, FrameScheduler.Instance);
        }

        // Emits 0, 1, 2, ... every period on the frame clock until disposed.
        public static IObservable<long> Interval(TimeSpan period)
        {
            return RxObservable.Interval(period, FrameScheduler.Instance);
        }

        // Each subscription starts the coroutine on the main-thread dispatcher with the subscriber as its
        // observer; the coroutine itself calls OnNext/OnCompleted. Disposing stops the coroutine.
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            if (coroutine == null) throw new ArgumentNullException(nameof(coroutine));
            return RxObservable.Create<T>(observer =>
            {
                var gate = new BooleanDisposable();
                var guarded = System.Reactive.Observer.Create<T>(
                    v => { if (!gate.IsDisposed) observer.OnNext(v); },
                    e => { if (!gate.IsDisposed) observer.OnError(e); },
                    () => { if (!gate.IsDisposed) observer.OnCompleted(); });
                var running = MainThreadDispatcher.StartCoroutine(coroutine(guarded));
                return Disposable.Create(() =>
                {
                    gate.Dispose();
                    MainThreadDispatcher.StopCoroutine(running);
                });
            });
        }

        public static IObservable<T> AsObservable<T>(this IObservable<T> source)
        {
            return RxObservable.AsObservable(source);
        }

        // `await observable`: the last value once the observable completes.
        public static AsyncSubject<T> GetAwaiter<T>(this IObservable<T> source)
        {
            return RxObservable.GetAwaiter(source);
        }
    }
}
