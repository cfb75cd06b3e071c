// Stand-in for Vuforia.VuforiaBehaviour (Vuforia Engine 7/8): the component on the AR camera; while enabled the device camera runs and the image targets in view are tracked.
using UnityEngine;

namespace Vuforia
{
    public class VuforiaBehaviour : MonoBehaviour
    {
        private void OnEnable()
        {
            var camera = CameraDevice.Instance;
            if (!camera.IsInitialized)
                camera.Init();
            camera.Start();
            VuforiaARController.Instance.OnVuforiaStarted();
        }

        private void Update()
        {
            TrackableBehaviour.UpdateAll(CameraDevice.Instance.IsRunning);
        }

        private void OnDisable()
        {
            CameraDevice.Instance.Stop();
            TrackableBehaviour.UpdateAll(false);
        }

        /// <summary>Vuforia is shut down with its camera; the next VuforiaBehaviour starts it again.</summary>
        private void OnDestroy()
        {
            CameraDevice.Instance.Deinit();
            VuforiaARController.Instance.OnVuforiaStopped();
        }

        private void OnApplicationPause(bool pause)
        {
            VuforiaARController.Instance.OnPause(pause);
        }
    }
}
