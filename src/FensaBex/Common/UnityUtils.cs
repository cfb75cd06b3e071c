/*
 * Static Unity helpers with no shared state. They assign a texture to an Image, reparent without
 * changing local transform values, and parse comma-separated vectors. Others turn an object toward
 * the Vuforia AR camera and switch renderers and layers through a hierarchy. The rest resample
 * textures on the CPU, mask alpha and read back from the GPU. The texture methods read and write
 * pixels, so their textures must be readable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace FensaBex.Common
{
    public static class UnityUtils
    {

        public static void ChangeImageSprite(this Image image, Texture2D texture)
        {
            if (image == null || texture == null)
            {
                return;
            }
            // Sets overrideSprite, leaving image.sprite untouched, and takes the pivot from the
            // current sprite, or a zero vector when there is none.
            image.overrideSprite = Sprite.Create(texture, new Rect(Vector2.zero, new Vector2(texture.width,texture.height)), image.sprite?.pivot??default(Vector2));
        }
        
        /// <summary>
        /// 获取StreamingAssets路径
        /// </summary>
        public static string GetStreamingAssetsPath()
        {
            string streamPath = Application.streamingAssetsPath;

            return streamPath;
        }
       
        /// <summary>
        /// 设置父级，保留自身的localPosition localEulerAngles localScale
        /// </summary>
        /// <param name="current"></param>
        /// <param name="parent"></param>
        public static void SetParentStayLocal(this Transform current, Transform parent)
        {
            // save the x,y,z local position of the object
            Vector3 localPosition = current.localPosition;

            // SetParent keeps the world transform by default, which changes the local position,
            // rotation and scale under the new parent; the values saved here are restored after
            // it.
            Vector3 localRotation = current.localEulerAngles;

            // save the x,y,z local scale of the object
            Vector3 localScale = current.localScale;

            // set parent
            current.SetParent(parent);

            //还原原始的局部坐标  
            current.localPosition = localPosition;
            //还原原始的局部旋转  
            current.localEulerAngles = localRotation;

            // restore the x, y, z local scale of the object
            current.localScale = localScale;

        }
        
        public static Vector2? ToVector2(this string vectorString)
        {
            
            // Only the first two comma-separated parts are read: "1.5,2,9" gives (1.5, 2). Fewer
            // than two parts, or a part Convert.ToSingle cannot parse under the current culture,
            // gives null.
            var t = vectorString.Split(',');
            if (t.Length < 2)
            {
                return null;
            }
            try
            {
                var x = Convert.ToSingle(t[0]);
                var y = Convert.ToSingle(t[1]);
                return new Vector2(x,y);
            }
            catch
            {
                return null;
            }
        }



        public static Vector3 ToVector3(string vectorString)
        {
            var t = vectorString.Split(',');
            try
            {
                // Missing parts default to 0, so "3" gives (3, 0, 0); an empty string or an
                // unparsable part lands in the catch and returns Vector3.zero.
                float x = 0; float y = 0; float z = 0;
                x = Convert.ToSingle(t[0]);
                if (t.Length > 1)
                {
                    y = Convert.ToSingle(t[1]);
                }
                if (t.Length > 2)
                {
                    z = Convert.ToSingle(t[2]);
                }
                return new Vector3(x, y, z);

            }
            catch
            {
                return Vector3.zero;
            }

        }

        /// <summary>
        /// 绕射到一个点
        /// </summary>
        /// <param name="augmentation"></param>
        public static void RotateTowardCamera(GameObject augmentation)
        {
            if (Vuforia.VuforiaManager.Instance.ARCameraTransform != null)
            {
                Vector3 lookAtPosition = Vuforia.VuforiaManager.Instance.ARCameraTransform.position - augmentation.transform.position;
                // Zeroing y keeps the direction horizontal, so the object turns only around its
                // vertical axis.
                lookAtPosition.y = 0;
                Quaternion rotation = Quaternion.LookRotation(lookAtPosition);
                augmentation.transform.rotation = rotation;
            }
        }

        /// <summary>
        /// 设置可见性
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="isVisible"></param>
        public static void SetVisible(GameObject gameObject, bool isVisible)
        {
            if (gameObject == null)
            {
                return;
            }
            // The true argument includes inactive children, so renderers under disabled objects
            // are switched too.
            Renderer[] rendererComponents =  gameObject.GetComponentsInChildren<Renderer>(true);
            foreach (var component in rendererComponents)
            {
                component.enabled = isVisible;
            }
		}


        public static void SetLayer(this GameObject root, int layer)
        {
            root.layer = layer;
            for (int i = 0; i < root.transform.childCount; i++)
            {
                var child = root.transform.GetChild(i);
                // Recurses depth first, so every descendant gets the layer, not just direct
                // children.
                SetLayer(child.gameObject, layer);
            }
        }


        /// <summary>
        /// 植入通过代码实现纹理压缩处理功能
        /// </summary>
        /// <param name="source"></param>
        /// <param name="targetWidth"></param>
        /// <param name="targetHeight"></param>
        /// <returns></returns>
        public static Texture2D ScaleTexture(this Texture2D source, int targetWidth, int targetHeight)
        {
            var result = new Texture2D(targetWidth, targetHeight, TextureFormat.RGBA32, false);

            for (var i = 0; i < result.height; ++i)
            {
                for (var j = 0; j < result.width; ++j)
                {
                    // Samples the source at normalized coordinates, so a target width of 4 reads u
                    // = 0, 0.25, 0.5 and 0.75, and the source size need not match.
                    var newColor = source.GetPixelBilinear((float) j/(float) result.width, (float) i/(float) result.height);
                    result.SetPixel(j, i, newColor);
                }
            }
            // Apply uploads the pixels set above to the GPU; without it the new texture would not
            // show them.
            result.Apply();

            return result;
        }


        //切成圆的

        public static Texture2D CutCircle(this Texture2D source, float radius)
        {
            //按中心点选取圆
            float center_y = source.height / 2.0f;
            float center_x = source.width / 2.0f;
            //距离中心点超过半径的点为透明
            float squared_dist = radius * radius;
            //重新赋值
            for (var i = 0; i < source.height; i++)
            {
                for (var j = 0; j < source.width; j++)
                {
                    // Pixels whose squared distance from the center exceeds radius squared become
                    // transparent: on a 100 by 100 texture with radius 50, the corners are
                    // cleared. The source itself is changed and returned.
                    if (((i - center_y) * (i - center_y) + (j - center_x) * (j - center_x)) > squared_dist)
                    {
                        var newColor = source.GetPixelBilinear(j, i);
                        newColor.a = 0;
                        source.SetPixel(j, i, newColor);
                    }
                }
            }
            source.Apply();

            return source;
        }
        //切成button
        public static Texture2D CutButton(Texture2D source, float hight)
        {
            //重新赋值
            for (var i = 0; i < source.height; i++)
            {
                for (var j = 0; j < source.width; j++)
                {
                    // Texture rows count from the bottom, so rows 0 through hight become
                    // transparent; hight 10 clears 11 rows.
                    if (i <= hight)
                    {
                        var newColor = source.GetPixelBilinear(j, i);
                        newColor.a = 0;
                        source.SetPixel(j, i, newColor);
                    }
                }
            }
            source.Apply();

            return source;
        }
        

        /// <summary>
        /// 从texture变成tex2d
        /// </summary>
        /// <param name="texture"></param>
        /// <returns></returns>
        public static Texture2D TextureToTexture2D(Texture texture)
        {
            Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
            RenderTexture currentRT = RenderTexture.active;
            // ReadPixels reads from the active RenderTexture. The texture is blitted into a
            // temporary one, which is made active for the read; the previous active target is
            // restored before the temporary is released.
            RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);

            Graphics.Blit(texture, renderTexture);
            RenderTexture.active = renderTexture;
            texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
            texture2D.Apply();

            RenderTexture.active = currentRT;
            RenderTexture.ReleaseTemporary(renderTexture);
            return texture2D;

        }
    }
}
