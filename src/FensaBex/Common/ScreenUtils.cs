/*
 * Records the device screen size and aspect ratio, and compares them with a 750 by 1334 design
 * size to get a scale factor and a pixel multiplier. Init reads CameraHelper.Instance.UiCamera and
 * a GameObject named "Canvas", so both must exist when it runs. Results are kept in static fields
 * for other code to read.
 */
using UnityEngine;
using DG.Tweening;

namespace FensaBex.Common
{
    public static class ScreenUtils
    {
        /// <summary>
        /// UI摄像机Size
        /// </summary>
        public const float CAMERA_SIZE_H = 3.75f;
        /// <summary>
        /// 适应分辨率宽
        /// </summary>
        public const float BASE_W = 750;
        /// <summary>
        /// 适应分辨率高
        /// </summary>
        public const float BASE_H = 1334;
        /// <summary>
        /// 适应设备宽高比
        /// </summary>
        public const float BASE_ASPECTRATIO = 0.5622189f;

        // 设备屏幕宽
        public static float screenWidth;
        // 设备屏幕高
        public static float screenHeight;
        // 设备宽高比
        public static float screenAspectRatio;
        // 设备缩放比
        public static float screenLocalScale;
        // 设备渲染范围
        public static Rect screenRect;
        // 摄像机渲染范围
        public static Rect cameraRect;
        // 物理像素乘
        public static float multiplyNum;
        public static Vector2 MainCanvasSize;

        public static void Init()
        {
            Camera camera = CameraHelper.Instance.UiCamera;
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            screenAspectRatio = screenWidth / screenHeight;
            screenRect = new Rect(0, 0, screenWidth, screenHeight);
            // The base ratio is the design width over height. A 1080x1920 screen (0.5625) is
            // wider, so the scale is about 1.0005 and the multiplier is pixelHeight / 1334. A
            // 1125x2436 screen (about 0.4618) is narrower, so the scale is about 1.2174 and the
            // multiplier is pixelWidth / 750.
            if (BASE_ASPECTRATIO < screenAspectRatio)
            {
                // 摄像机不变，长变宽不变
                screenLocalScale = screenAspectRatio / BASE_ASPECTRATIO;
                multiplyNum = camera.pixelHeight / BASE_H;
            }
            else
            {
                // 宽变，摄像机不变，不会出现被裁剪
                // 裁剪比率
                screenLocalScale = BASE_ASPECTRATIO / screenAspectRatio;
                multiplyNum = camera.pixelWidth / BASE_W;
            }
            // Needs an object named exactly "Canvas" with a RectTransform, and stores that
            // object's size.
            MainCanvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        }

        /// <summary>
        /// Applies cameraRect, which Init does not set.
        /// </summary>
        public static void ApplyPixelRect(Camera camera)
        {
            camera.pixelRect = cameraRect;
        }
    }
}
