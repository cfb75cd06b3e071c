// Stand-in for uFrame.Kernel.SystemService (uFrame MVVM): a plain service the kernel injects, sets up and loads; it publishes and listens to events.
using System;
using System.Collections.Generic;
using uFrame.IOC;

namespace uFrame.Kernel
{
    public class SystemService : ISystemService, IDisposableContainer, IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public virtual IUFrameContainer Container
        {
            get { return uFrameKernel.Container; }
        }

        public virtual IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        public virtual void Setup()
        {
        }

        public virtual void Loaded()
        {
        }

        public void Publish<TEvent>(TEvent evt)
        {
            EventAggregator.Publish(evt);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return EventAggregator.GetEvent<TEvent>();
        }

        public void AddDisposable(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        public virtual void Dispose()
        {
            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }

            _disposables.Clear();
        }
    }
}
