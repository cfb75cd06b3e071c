// Stand-in for Vuforia.VuforiaARController (Vuforia Engine 7/8): the started and pause callbacks, and the image targets a person holds in front of the device camera (set by the host commands track/untrack).
using System;
using System.Collections.Generic;

namespace Vuforia
{
    public class VuforiaARController
    {
        private static VuforiaARController s_Instance;

        private readonly List<Action> m_StartedCallbacks = new List<Action>();
        private readonly List<Action<bool>> m_PauseCallbacks = new List<Action<bool>>();
        private readonly HashSet<string> m_TargetsInView = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool m_Started;

        public static VuforiaARController Instance
        {
            get { return s_Instance ?? (s_Instance = new VuforiaARController()); }
        }

        public void RegisterVuforiaStartedCallback(Action callback)
        {
            m_StartedCallbacks.Add(callback);
        }

        public void UnregisterVuforiaStartedCallback(Action callback)
        {
            m_StartedCallbacks.Remove(callback);
        }

        /// <summary>callback(true) when the app is paused, callback(false) when it resumes.</summary>
        public void RegisterOnPauseCallback(Action<bool> callback)
        {
            m_PauseCallbacks.Add(callback);
        }

        public void UnregisterOnPauseCallback(Action<bool> callback)
        {
            m_PauseCallbacks.Remove(callback);
        }

        /// <summary>Vuforia starts with the first enabled VuforiaBehaviour; the started callbacks run once per start.</summary>
        internal void OnVuforiaStarted()
        {
            if (m_Started)
                return;
            m_Started = true;
            foreach (var callback in m_StartedCallbacks.ToArray())
                callback();
        }

        internal void OnVuforiaStopped()
        {
            m_Started = false;
        }

        internal void OnPause(bool paused)
        {
            foreach (var callback in m_PauseCallbacks.ToArray())
                callback(paused);
        }

        internal bool IsInView(string trackableName)
        {
            return m_TargetsInView.Contains(trackableName);
        }

        /// <summary>A person holds the image in front of the camera (true) or takes it away (false).</summary>
        internal void SetInView(string trackableName, bool inView)
        {
            if (inView)
                m_TargetsInView.Add(trackableName);
            else
                m_TargetsInView.Remove(trackableName);
        }
    }
}
