// Stand-in for uFrame.Kernel.IEventAggregator (uFrame MVVM): publish/subscribe of event objects by type.
using System;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }
}
