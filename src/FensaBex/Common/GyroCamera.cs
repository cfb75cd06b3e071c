/*
 * Turns the device gyroscope into camera rotation. Init finds the camera on the first child, tilts
 * the rig, enables the gyroscope and, for the Front type, instantiates a WebCamera feed and points
 * the front canvas at this camera. Init then leaves the rig inactive. Play and Stop switch the rig
 * and the feed on and off together, and LateUpdate follows the gyroscope attitude while the rig is
 * active.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 陀螺仪摄像头
    /// </summary>
    public class GyroCamera : MonoBehaviour
    {
        [SerializeField] private Canvas _frontCameraCanvas;
        [SerializeField] private GameObject _frontCameraPRefab;

        public Camera Main { get; private set; }
        private WebCamera _frontCamera;

        private const float CameraMoveSmooth = 0.4f;
        /// <summary>
        /// Multiplied after the gyroscope attitude, this turns it 180 degrees about the z axis.
        /// </summary>
        private readonly Quaternion _quaMult = new Quaternion(0, 0, 1, 0);

        public void Init(GyroCameraType type)
        {
            Main = transform.GetChild(0).gameObject.GetComponent<Camera>();
            // Sets the base orientation of the rig. The gyroscope rotation is applied to the child
            // camera beneath it.
            transform.localEulerAngles = new Vector3(90f, 90f, 0);
            Input.gyro.enabled = true;

            switch (type)
            {
                case GyroCameraType.Default:
                    break;
                case GyroCameraType.Front:
                    _frontCameraCanvas.renderMode = RenderMode.ScreenSpaceCamera;
                    _frontCameraCanvas.worldCamera = Main;
                    _frontCamera = Instantiate(_frontCameraPRefab).GetComponent<WebCamera>();
                    _frontCamera.transform.SetParent(transform.parent, false);
                    _frontCamera.Init();
                    float angle = 90f;
                    _frontCamera.ResetRawImageSizeAndAngle(new Vector2(Screen.height, Screen.width), angle);
                    break;
            }

            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Input.gyro.enabled = false;
            if (_frontCamera != null)
                Destroy(_frontCamera.gameObject);
        }

        private void LateUpdate()
        {
            Main.transform.localRotation =
                Quaternion.Slerp(Main.transform.localRotation, Input.gyro.attitude * _quaMult, CameraMoveSmooth);
        }

        public void Play()
        {
            // Play and Stop need the Front type, because _frontCamera is only created for it.
            _frontCamera.gameObject.SetActive(true);
            gameObject.SetActive(true);
            _frontCamera.Play();
        }

        public void Stop()
        {
            _frontCamera.gameObject.SetActive(false);
            gameObject.SetActive(false);
            _frontCamera.Stop();
        }

        public enum GyroCameraType
        {
            /// <summary>
            /// 默认摄像头
            /// </summary>
            Default = 0,

            /// <summary>
            /// 前置摄像头
            /// </summary>
            Front = 1,
        }
    }
}
