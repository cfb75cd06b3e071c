/*
 * Shows the level icon by handing a texture to a shared helper that swaps the assigned Image's
 * sprite.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MineLevelIcon : MineLevelIconBase
    {
        public Image Image;

        public void SetIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(Image,texture);
        }
    }
}
