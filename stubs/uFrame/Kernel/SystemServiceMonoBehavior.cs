// Stand-in for uFrame.Kernel.SystemServiceMonoBehavior (uFrame MVVM): a service component under the kernel; the kernel registers, injects, sets up and loads it.
using System;
using System.Collections.Generic;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public class SystemServiceMonoBehavior : MonoBehaviour, ISystemService, IDisposableContainer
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

        protected virtual void OnDestroy()
        {
            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }

            _disposables.Clear();
        }
    }
}
