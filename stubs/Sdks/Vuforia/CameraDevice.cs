// Stand-in for Vuforia.CameraDevice (Vuforia Engine 7/8): the device camera Vuforia tracks with; keeps its state (initialised, running, focus mode).
using UnityEngine;

namespace Vuforia
{
    public class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_TRIGGERAUTO,
            FOCUS_MODE_CONTINUOUSAUTO,
            FOCUS_MODE_INFINITY,
            FOCUS_MODE_MACRO
        }

        private static CameraDevice s_Instance;

        public static CameraDevice Instance
        {
            get { return s_Instance ?? (s_Instance = new CameraDevice()); }
        }

        internal bool IsInitialized { get; private set; }
        internal bool IsRunning { get; private set; }
        internal FocusMode Focus { get; private set; }

        public bool Init()
        {
            IsInitialized = true;
            return true;
        }

        public bool Deinit()
        {
            Stop();
            IsInitialized = false;
            return true;
        }

        /// <summary>Fails (false) when the camera is not initialised.</summary>
        public bool Start()
        {
            if (!IsInitialized)
            {
                Debug.LogError("Vuforia: the camera must be initialised before it is started.");
                return false;
            }
            IsRunning = true;
            return true;
        }

        public bool Stop()
        {
            IsRunning = false;
            return true;
        }

        /// <summary>
        /// In this stub every mode is accepted and true is returned. Vuforia returns false for a
        /// focus mode the device camera does not support.
        /// </summary>
        public bool SetFocusMode(FocusMode mode)
        {
            Focus = mode;
            return true;
        }
    }
}
