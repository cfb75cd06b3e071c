// Stand-in for UniRx.Triggers.ObservableDestroyTrigger (UniRx): a component that disposes what was
// added to it (AddTo) when its GameObject is destroyed.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using UnityEngine;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        // The engine sends OnDestroy only to behaviours that have woken (Awake); until then the frame loop
        // watches for the object's destruction.
        static readonly List<ObservableDestroyTrigger> sleeping = new List<ObservableDestroyTrigger>();
        static bool hooked;

        bool awake;
        bool calledDestroy;
        CompositeDisposable disposablesOnDestroy;

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (calledDestroy)
            {
                disposable.Dispose();
                return;
            }
            if (disposablesOnDestroy == null) disposablesOnDestroy = new CompositeDisposable();
            disposablesOnDestroy.Add(disposable);
            if (!awake && !sleeping.Contains(this))
            {
                sleeping.Add(this);
                if (!hooked)
                {
                    hooked = true;
                    StandIn.Player.FrameUpdate += WatchSleeping;
                }
            }
        }

        void Awake()
        {
            awake = true;
            sleeping.Remove(this);
        }

        void OnDestroy()
        {
            if (calledDestroy) return;
            calledDestroy = true;
            sleeping.Remove(this);
            if (disposablesOnDestroy != null) disposablesOnDestroy.Dispose();
        }

        static void WatchSleeping()
        {
            foreach (var trigger in sleeping.ToArray())
            {
                if (trigger.awake) sleeping.Remove(trigger);
                else if (trigger == null) trigger.OnDestroy();
            }
        }
    }
}
