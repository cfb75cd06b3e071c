// Stand-in for UniRx.ObservableExtensions (UniRx): Subscribe with delegates.
// System.Reactive has the same in namespace System (System.ObservableExtensions). This one takes
// onError/onCompleted as optional parameters, so a file that imports both System and UniRx gets
// System's exact overload (C# prefers the candidate that needs no default arguments) instead of an
// ambiguity, and a file that imports only UniRx still finds Subscribe(onNext).
using System;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError = null, Action onCompleted = null)
        {
            if (onError == null && onCompleted == null) return System.ObservableExtensions.Subscribe(source, onNext);
            if (onError == null) return System.ObservableExtensions.Subscribe(source, onNext, onCompleted);
            if (onCompleted == null) return System.ObservableExtensions.Subscribe(source, onNext, onError);
            return System.ObservableExtensions.Subscribe(source, onNext, onError, onCompleted);
        }
    }
}
