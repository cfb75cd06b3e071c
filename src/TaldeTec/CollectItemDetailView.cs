/*
 * Loads the detail view's icon from a server image cache when the icon name changes, and puts it
 * on the serialized image.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using UniRx;
using uFrame.Kernel;
namespace TaldeTec
{
    public class CollectItemDetailView : CollectItemDetailViewBase
    {
        [SerializeField]
        private Image _itemIcon;

        public override async void ItemIconChanged(string arg1)
        {
            base.ItemIconChanged(arg1);
            // A null or empty name leaves the current sprite as it is.
            if (!string.IsNullOrEmpty(arg1))
            {
                var image = _itemIcon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                image.ChangeImageSprite(texture);
            }
        }
    }
}
