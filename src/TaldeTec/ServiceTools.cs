/*
 * Async helpers that load a texture or prefab through shared service singletons and return the
 * result. ShowIcon loads its texture through ImageCacheService's server loader, while ShowABIcon
 * uses ResourceService. Both put the texture on the given Image and enable it only when a texture
 * came back. Either way they return the same Image they were given. SetPrefab returns the loaded
 * GameObject, or null.
 */
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public static class ServiceTools
    {
        public static async Task<Image> ShowIcon(Image image, string imageName)
        {
            //协同加载
            Texture2D t2d = await ImageCacheService.Instance.LoadTexture2DFromServer(imageName);
            //赋值
            if (t2d != null)
            {
                // A failed load skips this block, leaving the Image's enabled state and sprite
                // unchanged.
                image.enabled = true;
                image.ChangeImageSprite(t2d);
            }
            return image;
        }

        public static async Task<Image> ShowABIcon(Image image, string imageName)
        {
            //协同加载
            Texture2D t2d = await ResourceService.Instance.LoadTexture2DAsync(imageName);
            //赋值
            if (t2d != null)
            {
                image.enabled = true;
                image.ChangeImageSprite(t2d);
            }
            return image;
        }

        public static async Task<GameObject> SetPrefab(string name)
        {
            //加载预设
            var obj = await ResourceService.Instance.LoadModelAsync(name);
            // Either branch returns what the load produced, so the result is the loaded object or
            // null.
            if (obj != null)
            {
                return obj;
            }

            return null;
        }

    }
}
