// Stand-in for uFrame.Kernel.uFrameComponent (uFrame MVVM): a MonoBehaviour that gets KernelLoading/KernelLoaded once the kernel is loaded (at once if it already is), publishes and listens to events, and disposes its subscriptions on destroy.
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace uFrame.Kernel
{
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private IDisposable _kernelWait;
        private bool _kernelLoadedCalled;

        public IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        public virtual void Awake()
        {
        }

        protected virtual void Start()
        {
            if (uFrameKernel.IsKernelLoaded)
            {
                CallKernelLoaded();
            }
            else if (_kernelWait == null)
            {
                _kernelWait = EventAggregator.GetEvent<KernelLoadedEvent>().Subscribe(_ => CallKernelLoaded());
            }
        }

        private void CallKernelLoaded()
        {
            if (_kernelWait != null)
            {
                _kernelWait.Dispose();
                _kernelWait = null;
            }

            if (_kernelLoadedCalled || this == null)
            {
                return;
            }

            _kernelLoadedCalled = true;
            try
            {
                KernelLoading();
                KernelLoaded();
            }
            catch (Exception e)
            {
                // Logged like a failing Unity message, so the other components still get theirs.
                Debug.LogException(e, this);
            }
        }

        /// <summary>Runs right before KernelLoaded.</summary>
        public virtual void KernelLoading()
        {
        }

        /// <summary>Runs once the kernel is loaded: right after Start, or when KernelLoadedEvent arrives.</summary>
        public virtual void KernelLoaded()
        {
        }

        public virtual void SetData(params object[] parameter)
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

        public virtual void AddDisposable(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        protected virtual void OnDestroy()
        {
            if (_kernelWait != null)
            {
                _kernelWait.Dispose();
                _kernelWait = null;
            }

            foreach (var disposable in _disposables.ToArray())
            {
                disposable.Dispose();
            }

            _disposables.Clear();
        }
    }
}
