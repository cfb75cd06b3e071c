// Stand-in for uFrame's disposable owners (uFrame MVVM): components, views and view models collect subscriptions to dispose with themselves.
using System;

namespace uFrame.Kernel
{
    public interface IDisposableContainer
    {
        void AddDisposable(IDisposable disposable);
    }
}

namespace UniRx
{
    public static class DisposableContainerExtensions
    {
        /// <summary>Ties a subscription to the owner's lifetime; it is disposed when the owner is destroyed or disposed.</summary>
        public static IDisposable DisposeWith(this IDisposable disposable, uFrame.Kernel.IDisposableContainer container)
        {
            if (disposable != null && container != null)
            {
                container.AddDisposable(disposable);
            }

            return disposable;
        }
    }
}
