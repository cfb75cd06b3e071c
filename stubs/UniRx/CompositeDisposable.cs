// Stand-in for UniRx.CompositeDisposable (UniRx): disposes together what was added to it; hands on to
// System.Reactive's.
using System;

namespace UniRx
{
    public sealed class CompositeDisposable : IDisposable
    {
        readonly System.Reactive.Disposables.CompositeDisposable disposables = new System.Reactive.Disposables.CompositeDisposable();

        public void Add(IDisposable item)
        {
            disposables.Add(item);
        }

        // Disposes what was added and empties it; the container stays in use.
        public void Clear()
        {
            disposables.Clear();
        }

        public void Dispose()
        {
            disposables.Dispose();
        }
    }
}
