// Stand-in for Vuforia.TrackableBehaviour and Vuforia.ITrackableEventHandler (Vuforia Engine 8): a trackable's status, which follows whether its image is in front of the running camera, told to the registered handlers.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NO_POSE,
            LIMITED,
            DETECTED,
            TRACKED,
            EXTENDED_TRACKED
        }

        private static readonly List<TrackableBehaviour> s_Enabled = new List<TrackableBehaviour>();

        /// <summary>The name of the target in its database; the object's name when the field is left empty.</summary>
        [SerializeField] protected string mTrackableName;

        private readonly List<ITrackableEventHandler> m_Handlers = new List<ITrackableEventHandler>();
        private Status m_Status = Status.NO_POSE;

        public string TrackableName
        {
            get { return string.IsNullOrEmpty(mTrackableName) ? gameObject.name : mTrackableName; }
        }

        public Status CurrentStatus
        {
            get { return m_Status; }
        }

        public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            m_Handlers.Add(trackableEventHandler);
        }

        public bool UnregisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            return m_Handlers.Remove(trackableEventHandler);
        }

        private void OnEnable()
        {
            s_Enabled.Add(this);
        }

        private void OnDisable()
        {
            s_Enabled.Remove(this);
            SetStatus(Status.NO_POSE);
        }

        /// <summary>Each frame of a running Vuforia: a target is TRACKED while its image is in view, else NO_POSE.</summary>
        internal static void UpdateAll(bool cameraRunning)
        {
            foreach (var trackable in s_Enabled.ToArray())
            {
                bool seen = cameraRunning && VuforiaARController.Instance.IsInView(trackable.TrackableName);
                trackable.SetStatus(seen ? Status.TRACKED : Status.NO_POSE);
            }
        }

        internal static IEnumerable<TrackableBehaviour> Enabled
        {
            get { return s_Enabled; }
        }

        private void SetStatus(Status status)
        {
            if (m_Status == status)
                return;
            var previous = m_Status;
            m_Status = status;
            Debug.Log(string.Format("Vuforia: {0} {1} -> {2}", TrackableName, previous, status));
            foreach (var handler in m_Handlers.ToArray())
                handler.OnTrackableStateChanged(previous, status);
        }
    }
}
