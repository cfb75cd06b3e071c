/*
 * Turns an EventTriggerListener's OnClick event into an IObservable of the clicked GameObject.
 * Each Subscribe adds the observer's OnNext as a click handler and returns a disposable that
 * removes that same handler.
 */
using System;
using FensaBex.Common;
using UnityEngine;

namespace Assets.Scripts.Bindings
{
    public static class EventTriggerListenerExtensions
    {
        /// <summary>
        /// The clicks of a listener as an observable of the clicked object; disposing a
        /// subscription stops listening.
        /// </summary>
        public static IObservable<GameObject> AsObservableOfClick(this EventTriggerListener listener)
        {
            return new ClickObservable(listener);
        }

        private class ClickObservable : IObservable<GameObject>
        {
            private readonly EventTriggerListener _listener;

            public ClickObservable(EventTriggerListener listener)
            {
                _listener = listener;
            }

            public IDisposable Subscribe(IObserver<GameObject> observer)
            {
                // One delegate instance is captured, so unsubscribing removes the handler this
                // subscription added.
                Action<GameObject> handler = observer.OnNext;
                _listener.OnClick += handler;
                return new Unsubscriber(() => _listener.OnClick -= handler);
            }
        }

        private class Unsubscriber : IDisposable
        {
            private Action _dispose;

            public Unsubscriber(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose()
            {
                // Clearing the action before calling it makes a second Dispose do nothing, so the
                // handler is removed only once.
                var d = _dispose;
                _dispose = null;
                if (d != null)
                    d();
            }
        }
    }
}
