/*
 * A MonoBehaviour that shows a live camera feed in a RawImage. Init creates the camera texture and
 * binds it to the image. Play, Pause and Stop do nothing until Init has run, and the texture is
 * destroyed with the component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class WebCamera : MonoBehaviour
    {
        private WebCamTexture _webcamTexture;

        [SerializeField] private RawImage _rawImageTexture;
        
        public void Init()
        {
            _webcamTexture = new WebCamTexture();
            
            // The first front-facing device wins; if none is found, deviceName stays unset and
            // WebCamTexture uses the default camera.
            for (var i = 0; i < WebCamTexture.devices.Length; ++i)
            {
                if (!WebCamTexture.devices[i].isFrontFacing)
                {
                    continue;
                }
                
                _webcamTexture.deviceName = WebCamTexture.devices[i].name;
                break;
            }
            
            _rawImageTexture.texture = _webcamTexture;
        }

        void OnDestroy()
        {
            Destroy(_webcamTexture);
        }

        /// <summary>
        /// 重置RawImage尺寸和旋转角度
        /// </summary>
        /// <param name="size"></param>
        /// <param name="angle"></param>
        public void ResetRawImageSizeAndAngle(Vector2 size, float angle)
        {
            var rectTrans = _rawImageTexture.GetComponent<RectTransform>();
            rectTrans.sizeDelta = size;
            // eulerAngles sets the world rotation, so the angle replaces any earlier rotation
            // instead of adding to it; 90 turns the image a quarter turn about Z.
            rectTrans.eulerAngles = Vector3.forward * angle;
        }
        
        public void Play()
        {
            if (_webcamTexture == null)
            {
                return;
            }

            _webcamTexture.Play();
        }

        public void Pause()
        {
            if (_webcamTexture == null)
            {
                return;
            }
            
            _webcamTexture.Pause();
        }

        public void Stop()
        {
            if (_webcamTexture == null)
            {
                return;
            }
            
            _webcamTexture.Stop();
        }
    }
}
