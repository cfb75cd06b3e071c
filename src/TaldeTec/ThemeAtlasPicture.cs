/*
 * A picture component that shows a given texture on its Image by passing both to
 * UnityUtils.ChangeImageSprite.
 */
using UnityEngine.UI;
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;



namespace TaldeTec
{
    public class ThemeAtlasPicture : ThemeAtlasPictureBase
    {

        public Image Image;


        public void SetImage(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(Image, texture);
        }

    }
}
