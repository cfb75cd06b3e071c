/*
 * Material cell that loads its icon from the server cache and tints its count text by whether the
 * material is owned. On click it plays a sound and opens FigureDetailGui for the material's Id and
 * ExploreId.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using UniRx;
using uFrame.Kernel;
namespace TaldeTec
{
    public class CollectMaterialView : CollectMaterialViewBase, IPointerClickHandler
    {
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Image _frame;
        [SerializeField]
        private Material _gray;
        [SerializeField]
        private Color _gotColor;
        [SerializeField]
        private Color _unGotColor;

        public override async void IconNameChanged(string arg1)
        {
            base.IconNameChanged(arg1);
            // A null or empty icon name keeps the current sprite.
            if (!string.IsNullOrEmpty(arg1))
            {
                var icon = _icon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                icon.ChangeImageSprite(texture);
            }
        }

        public override void IsGotChanged(bool arg1)
        {
            base.IsGotChanged(arg1);
            // _NumInput is the count Text declared in the base class.
            _NumInput.color = arg1 ? _gotColor : _unGotColor;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // Owned materials use the two-argument call; the others pass an extra false.
            if (CollectMaterial.IsGot)
                GuiManager.Instance.Open<FigureDetailGui>(CollectMaterial.Id, CollectMaterial.ExploreId);
            else
                GuiManager.Instance.Open<FigureDetailGui>(CollectMaterial.Id, CollectMaterial.ExploreId, false);
        }
    }
}
