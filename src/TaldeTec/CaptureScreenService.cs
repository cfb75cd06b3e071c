using System;
using System.Collections;
using System.IO;
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Screenshots for sharing and saving. A capture waits for the end of the frame, reads the
    /// rectangle of the screen into a texture (CaptureScreens.CaptureScreenUi), writes it as a PNG
    /// under persistentDataPath and hands back the file's path and the texture.
    /// </summary>
    public class CaptureScreenService : MonoBehaviour
    {
        private static CaptureScreenService _instance;

        public static CaptureScreenService Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("CaptureScreenService");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<CaptureScreenService>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// A name that changes every millisecond, e.g. "20240501123045123".
        /// </summary>
        public string GetCurTime()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// Captures rect and saves it as fileName (a time-based name when null).
        /// </summary>
        public void SetScreenShot(Rect rect, Delegates.NotifierStrTexture2D finish, string fileName = null)
        {
            StartCoroutine(Capture(rect, tex =>
            {
                string path = Save(tex, fileName);
                if (finish != null)
                    finish(path, tex);
            }));
        }

        /// <summary>
        /// Captures rect as every camera drew it (the screen) and hands back only the texture.
        /// </summary>
        public void SetScreenShotMultiCamera(Rect rect, Delegates.NotifierTexture2D finish)
        {
            StartCoroutine(Capture(rect, tex =>
            {
                if (finish != null)
                    finish(tex);
            }));
        }

        /// <summary>
        /// Saves a ready picture as fileName and hands back its path and the picture.
        /// </summary>
        public void SharePicture(Texture2D picture, string fileName, Delegates.NotifierStrTexture2D finish)
        {
            string path = Save(picture, fileName);
            if (finish != null)
                finish(path, picture);
        }

        private IEnumerator Capture(Rect rect, Action<Texture2D> done)
        {
            yield return new WaitForEndOfFrame();
            done(CaptureScreens.CaptureScreenUi(rect));
        }

        private string Save(Texture2D texture, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                fileName = GetCurTime() + ".png";
            string folder = Path.Combine(Application.persistentDataPath, "Screenshots");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            File.WriteAllBytes(path, texture.EncodeToPNG());
            return path;
        }
    }
}
