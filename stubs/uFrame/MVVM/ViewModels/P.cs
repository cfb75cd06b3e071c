// Stand-in for uFrame.MVVM.ViewModels.P<T> (uFrame MVVM): an observable view-model property; every set notifies the subscribers.
using System;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    /// <summary>What P&lt;T&gt; and ModelCollection&lt;T&gt; have in common for ViewModelPropertyInfo.</summary>
    public interface IObservableProperty
    {
        string PropertyName { get; }
        ViewModel Owner { get; }
        object ObjectValue { get; }
        Type ValueType { get; }
    }

    public class P<T> : IObservableProperty, IObservable<T>
    {
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();
        private T _value;

        public P()
        {
        }

        public P(T value)
        {
            _value = value;
        }

        public P(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public ViewModel Owner { get; set; }

        public T LastValue { get; private set; }

        public object ObjectValue
        {
            get { return _value; }
        }

        public Type ValueType
        {
            get { return typeof(T); }
        }

        public T Value
        {
            get { return _value; }
            set
            {
                LastValue = _value;
                _value = value;
                foreach (var observer in _observers.ToArray())
                {
                    observer.OnNext(value);
                }
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            _observers.Add(observer);
            return new Unsubscriber(this, observer);
        }

        private class Unsubscriber : IDisposable
        {
            private readonly P<T> _property;
            private readonly IObserver<T> _observer;

            public Unsubscriber(P<T> property, IObserver<T> observer)
            {
                _property = property;
                _observer = observer;
            }

            public void Dispose()
            {
                _property._observers.Remove(_observer);
            }
        }
    }
}
