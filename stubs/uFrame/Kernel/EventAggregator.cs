// Stand-in for uFrame.Kernel.EventAggregator (uFrame MVVM): one subject per event type; Publish reaches the subscribers of the event's runtime type.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace uFrame.Kernel
{
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _subjects = new Dictionary<Type, object>();

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            object subject;
            if (!_subjects.TryGetValue(typeof(TEvent), out subject))
            {
                subject = new Subject<TEvent>();
                _subjects.Add(typeof(TEvent), subject);
            }

            return (IObservable<TEvent>)subject;
        }

        public void Publish<TEvent>(TEvent evt)
        {
            if (evt == null)
            {
                return;
            }

            var runtimeType = evt.GetType();
            object subject;
            if (_subjects.TryGetValue(runtimeType, out subject))
            {
                Deliver(subject, evt);
            }

            if (runtimeType != typeof(TEvent) && _subjects.TryGetValue(typeof(TEvent), out subject))
            {
                ((Subject<TEvent>)subject).OnNext(evt);
            }
        }

        private static void Deliver(object subject, object evt)
        {
            // The subject is a Subject<runtime type>; call its OnNext through the observer interface.
            var observerType = typeof(IObserver<>).MakeGenericType(evt.GetType());
            observerType.GetMethod("OnNext").Invoke(subject, new[] { evt });
        }
    }
}
