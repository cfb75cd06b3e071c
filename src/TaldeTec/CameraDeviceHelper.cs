using UnityEngine;
using Vuforia;

namespace TaldeTec
{
    /// <summary>
    /// Starts and stops the phone camera used by the AR screens, through Vuforia's CameraDevice.
    /// Opening an open camera or closing a closed one does nothing.
    /// </summary>
    public class CameraDeviceHelper
    {
        private static CameraDeviceHelper _instance;

        public static CameraDeviceHelper Instance
        {
            get { return _instance ?? (_instance = new CameraDeviceHelper()); }
        }

        public bool IsOpened { get; private set; }

        public void OpenCameraDevice()
        {
            if (IsOpened)
                return;
            if (CameraDevice.Instance.Init() && CameraDevice.Instance.Start())
                IsOpened = true;
            else
                Debug.LogWarning("CameraDeviceHelper: the camera did not start");
        }

        public void CloseCameraDevice()
        {
            if (!IsOpened)
                return;
            CameraDevice.Instance.Stop();
            CameraDevice.Instance.Deinit();
            IsOpened = false;
        }
    }
}
