/*
 * Exposes the last awakened instance as a static handle and lets callers turn the scene's Vuforia
 * behaviour on or off, optionally also setting the camera focus mode. Awake registers a started
 * callback with the AR controller and OnDestroy removes it; the callback does nothing.
 */
using UnityEngine;
using Vuforia;

namespace FensaBex.Common
{
    public class VuforiaInit : MonoBehaviour
    {
        /// <summary>
        /// Each Awake overwrites this, so with several components the last one awakened wins.
        /// </summary>
        public static VuforiaInit Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
            VuforiaARController.Instance.RegisterVuforiaStartedCallback(VuforiaStarted);
        }

        private void OnDestroy()
        {
            // Pairs with the registration in Awake.
            VuforiaARController.Instance.UnregisterVuforiaStartedCallback(VuforiaStarted);
        }

        public void EnableVuforia(CameraDevice.FocusMode focusMode)
        {
            // If no active VuforiaBehaviour is found, enabling is skipped but the focus mode is
            // still applied.
            var vuforia = FindObjectOfType<VuforiaBehaviour>();
            if (vuforia != null)
            {
                vuforia.enabled = true;
            }

            SetFocusMode(focusMode);
        }

        private static void SetFocusMode(CameraDevice.FocusMode focusMode)
        {
            CameraDevice.Instance.SetFocusMode(focusMode);
        }
        
        public void EnableVuforia()
        {
            var vuforia = FindObjectOfType<VuforiaBehaviour>();
            if (vuforia != null)
            {
                vuforia.enabled = true;
            }
        }

        public void DisableVuforia()
        {
            var vuforia = FindObjectOfType<VuforiaBehaviour>();
            if (vuforia != null)
            {
                vuforia.enabled = false;
            }
        }
		
        private void VuforiaStarted()
        {
        }
    }
}
