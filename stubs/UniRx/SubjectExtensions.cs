// Stand-in for UniRx.SubjectExtensions (UniRx): Synchronize, handing on to System.Reactive's Subject.Synchronize.
using System;

namespace UniRx
{
    public static class SubjectExtensions
    {
        // Calls into the returned subject's observer side are serialized (one at a time, from any thread).
        public static ISubject<T> Synchronize<T>(this ISubject<T> subject)
        {
            if (subject == null) throw new ArgumentNullException(nameof(subject));
            var synced = System.Reactive.Subjects.Subject.Synchronize(
                System.Reactive.Subjects.Subject.Create<T>(subject, subject));
            return new AnonymousSubject<T>(synced, synced);
        }

        sealed class AnonymousSubject<T> : ISubject<T>
        {
            readonly IObserver<T> observer;
            readonly IObservable<T> observable;

            public AnonymousSubject(IObserver<T> observer, IObservable<T> observable)
            {
                this.observer = observer;
                this.observable = observable;
            }

            public void OnNext(T value) { observer.OnNext(value); }
            public void OnError(Exception error) { observer.OnError(error); }
            public void OnCompleted() { observer.OnCompleted(); }
            public IDisposable Subscribe(IObserver<T> o) { return observable.Subscribe(o); }
        }
    }
}
