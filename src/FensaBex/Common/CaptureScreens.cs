/*
 * Captures screenshots as textures. It can read straight from the current render target, or render
 * a camera into a temporary render texture, with the ScreenShotCanvas overlay shown during that
 * render if asked. Textures can be saved to the device gallery. A request made through
 * CaptureScreenUiFile is fulfilled in the next OnPostRender and written as a PNG under the
 * streaming assets path.
 */
using System.IO;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace FensaBex.Common
{
    public class CaptureScreens : MonoBehaviour
    {
        const string AlbumName = "ARPhoto";
        const string FilenameFormatted = "ScreenShot{0}.png";
        private Rect _rect;
        private bool _isScreenShot;

        private static ScreenShotCanvas _screenShotCanvas;

        public static CaptureScreens Instance { get; private set; }

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            Instance = this;
        }

        /// <summary>
        /// Must complete before CaptureCamera is used with isUseFrame set. Until then
        /// _screenShotCanvas is null, and the null-conditional calls skip the frame without error.
        /// </summary>
        public static async void InitSreenShotCanvas()
        {
            _screenShotCanvas =
                await GuiManager.Instance.CreateUIGameObject<ScreenShotCanvas>(
                    GameObject.Find("_MainRoot").transform);
            _screenShotCanvas.Close();
            _screenShotCanvas.Init();
        }

        public static void ReleaseScreenShotFrame()
        {
            if (_screenShotCanvas != null)
                Destroy(_screenShotCanvas.gameObject);
        }

        public static Texture2D CaptureScreenUi(Rect rect)
        {
            // ReadPixels copies from whichever render target is active at the moment of the call,
            // so the result depends on when in the frame this runs.
            Texture2D tmpPhoto = new Texture2D((int) (rect.width), (int) (rect.height), TextureFormat.RGB24, false);
            tmpPhoto.ReadPixels(rect, 0, 0);
            tmpPhoto.Apply();
            return tmpPhoto;
        }

        public static Texture2D CaptureCamera(Camera cam, Rect rect, Vector2 size, bool isUseFrame = false)
        {
            if (isUseFrame)
            {
                _screenShotCanvas?.Open();
                _screenShotCanvas?.SetCamera(cam);
            }

            // The camera renders into a size-sized target and rect picks the region read back. For
            // example, size 1080x1920 with rect (0,0,540,960) keeps the lower-left quarter.
            RenderTexture rt = new RenderTexture((int) size.x, (int) size.y, 0);
            cam.targetTexture = rt;
            cam.Render();
            RenderTexture.active = rt;
            Texture2D screenShot = new Texture2D((int) rect.width, (int) rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(rect, 0, 0);
            screenShot.Apply();

            // The camera target and the active render texture are cleared before rt is destroyed,
            // so the camera goes back to rendering to the screen.
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);

            if (isUseFrame)
                _screenShotCanvas?.Close();
            return screenShot;
        }

        public static void SavePng(Texture2D texture)
        {
            NativeGallery.SaveImageToGallery(texture.EncodeToPNG(), AlbumName, FilenameFormatted,
                (string error) => { Debug.Log(error); });
        }

        public void CaptureScreenUiFile(Rect rect)
        {
            // Only records the request. The pixels are read later in OnPostRender, which Unity
            // calls on a component attached to a camera.
            _rect = rect;
            _isScreenShot = true;
        }

        void OnPostRender()
        {
            if (_isScreenShot)
            {
                // The flag is cleared first so each request writes one file. Every capture
                // overwrites the same ScreenShot.png.
                _isScreenShot = false;
                Texture2D tmpPhoto = new Texture2D((int) (_rect.width), (int) (_rect.height), TextureFormat.RGB24, false);
                tmpPhoto.ReadPixels(_rect, 0, 0);
                tmpPhoto.Apply();

                // Save Image.
                byte[] bytes = tmpPhoto.EncodeToPNG();
                string file = Application.streamingAssetsPath + "/ScreenShot.png";
                File.WriteAllBytes(file, bytes);
            }
        }
    }
}
