/*
 * Reward cell that loads its icon from the server cache and shows a got marker when IsExchange is
 * true. Any click on it opens CollectItemDetailGui with the item's data.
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
    public class ExchangeItemView : ExchangeItemViewBase
    {
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Image _btnImage;
        [SerializeField]
        private GameObject _isGot;

        void Awake()
        {
            // Listens on the view's own GameObject, so a click anywhere on it opens the detail.
            EventTriggerListener.Get(gameObject).OnClick += Material_OnClick;
        }

        private void Material_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // The array holds a leading true, then Type, Id and IsExchange, with the value types
            // boxed.
            var objs = new object[] {true, ExchangeItem.Type, ExchangeItem.Id, ExchangeItem.IsExchange};
            GuiManager.Instance.Open<CollectItemDetailGui>(objs);
        }
        
        public override async void IconNameChanged(string arg1)
        {
            base.IconNameChanged(arg1);
            if (!string.IsNullOrEmpty(arg1))
            {
                var icon = _icon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
                icon.ChangeImageSprite(texture);
            }
        }

        public override void IsExchangeChanged(bool arg1)
        {
            base.IsExchangeChanged(arg1);
            // Scaling to zero hides the marker while it stays active.
            _isGot.transform.localScale = arg1 ? Vector3.one : Vector3.zero;
        }
    }
}
