/*
 * Static helpers: a UTF-8 Base64 round trip in which null or empty input gives an empty string,
 * the device identifier, an extension that prints any sequence as "[a, b, c]", and two ways to
 * turn encoded image bytes into something drawable. ByteToImage wraps a coroutine in a UniRx
 * observable. The coroutine decodes the bytes, puts a sprite on the given Image and then emits
 * that Image once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public static class Utils
    {
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string Base64Encode(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }
            byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(message);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string Base64Decode(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }
            // Input that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException, which is not caught here.
            byte[] bytes = Convert.FromBase64String(message);
            return Encoding.GetEncoding("utf-8").GetString(bytes);
        }

        /// <summary>
        /// 获取当前设备的UID
        /// </summary>
        /// <returns></returns>
        public static string GetDeviceUid()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string ToFormatString<T>(this IEnumerable<T> list)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("[");

            // True only before the first item, so ", " goes between items and never before the
            // first: {1, 2} gives "[1, 2]", and an empty sequence gives "[]".
            bool putCommas = true;
            foreach (var item in list)
            {
                if (!putCommas)
                    sb.Append(", ");
                putCommas = false;
                sb.Append(item);
            }

            sb.Append("]");
            return sb.ToString();
        }

        public static Texture2D ByteToTexture2d(byte[] bytes, int width, int height)
        {
            // LoadImage decodes PNG or JPG bytes and resizes the texture to the image's own size,
            // so the 2x2 starting size does not limit the result.
            Texture2D t2d = new Texture2D(2, 2);
            t2d.LoadImage(bytes);

            return t2d;
        }

        public static IObservable<Image> ByteToImage(Image image, byte[] bytes, int width, int height)
        {
            // Nothing runs until the observable is subscribed; it then emits the same Image once
            // and completes.
            return Observable.FromCoroutine<Image>(observer => GetTexture2d(image, bytes, width, height, observer));
        }

        private static IEnumerator GetTexture2d(Image img, byte[] bytes, int width, int height, IObserver<Image> observer)
        {
            var texture = new Texture2D(width, height);
            texture.LoadImage(bytes);
            yield return new WaitForSeconds(0.01f);

            var sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            img.sprite = sprite;

            yield return new WaitForSeconds(0.01f);

            // Frees assets that nothing references any more, which can include a sprite and
            // texture the Image held before its sprite was replaced.
            Resources.UnloadUnusedAssets();
            observer.OnNext(img);
            observer.OnCompleted();
        }
    }
}
