// Stand-in for DefaultTrackableEventHandler (Vuforia Engine sample script, as this app modified it): hears its trackable's status changes and passes them on through OnChange with the target's name.
using System;
using UnityEngine;
using Vuforia;

public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    /// <summary>(this handler, the new status, the trackable's name) on each status change.</summary>
    public event Action<DefaultTrackableEventHandler, TrackableBehaviour.Status, string> OnChange;

    protected TrackableBehaviour mTrackableBehaviour;

    protected virtual void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour != null)
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
    }

    protected virtual void OnDestroy()
    {
        if (mTrackableBehaviour != null)
            mTrackableBehaviour.UnregisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (previousStatus == newStatus)
            return;
        OnChange?.Invoke(this, newStatus, mTrackableBehaviour.TrackableName);
    }
}
