// Stand-in for uFrame.MVVM.ViewModels.Signal<T> (uFrame MVVM): a view-model command; OnNext fills in the sender, runs the controller's handler (Action), then tells the subscribers.
using System;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    public interface ISignal
    {
        ViewModel ViewModel { get; }
        Type SignalType { get; }
    }

    public class Signal<TClass> : ISignal, IObservable<TClass> where TClass : IViewModelCommand
    {
        private readonly List<IObserver<TClass>> _observers = new List<IObserver<TClass>>();

        public Signal(ViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ViewModel ViewModel { get; private set; }

        public Type SignalType
        {
            get { return typeof(TClass); }
        }

        /// <summary>The handler the controller sets in Initialize&lt;Type&gt;.</summary>
        public Action<TClass> Action { get; set; }

        public void OnNext(TClass value)
        {
            if (value != null && value.Sender == null)
            {
                value.Sender = ViewModel;
            }

            if (Action != null)
            {
                Action(value);
            }

            foreach (var observer in _observers.ToArray())
            {
                observer.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<TClass> observer)
        {
            _observers.Add(observer);
            return new Unsubscriber(this, observer);
        }

        private class Unsubscriber : IDisposable
        {
            private readonly Signal<TClass> _signal;
            private readonly IObserver<TClass> _observer;

            public Unsubscriber(Signal<TClass> signal, IObserver<TClass> observer)
            {
                _signal = signal;
                _observer = observer;
            }

            public void Dispose()
            {
                _signal._observers.Remove(_observer);
            }
        }
    }
}
