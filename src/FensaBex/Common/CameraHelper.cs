/*
 * Holds the scene's AR, UI and effect cameras, and exposes the most recently initialized instance
 * through the static Instance property.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class CameraHelper : MonoBehaviour
    {
        public Camera ArCamera;
        public Camera UiCamera;
        public Camera EffectCamera;
        public Camera LoginEffectCamera;
        public static CameraHelper Instance { get; private set; }

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            Instance = this;
        }
    }
}
