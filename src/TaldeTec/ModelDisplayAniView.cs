/*
 * Shows one ModelDisplayAni item. SetViewModel grays the icon when the item is not owned, shows or
 * hides the selection marker, and then loads the icon from the server by name.
 */
using FensaBex.Common;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TaldeTec
{
    // uFrame View Component
    public class ModelDisplayAniView : ModelDisplayAniViewBase
    {
        [SerializeField] private Image _icon;
        [SerializeField] private GameObject _chooseGo;

        [SerializeField]private Material _grayMat;
        public bool IsChoose
        {
            // Selection is stored as the marker's scale. Exactly Vector3.one reads as chosen, and
            // any other scale reads as not chosen.
            get { return _chooseGo.transform.localScale == Vector3.one; }
            set { _chooseGo.transform.localScale = value ? Vector3.one : Vector3.zero; }
        }

        public async void SetViewModel(ModelDisplayAniViewModel vm)
        {
            _icon.material = vm.IsHave ? null : _grayMat;
            IsChoose = vm.IsChoose;
            // An empty or null name skips the load. Otherwise the sprite is swapped only after the
            // awaited texture arrives.
            if (!string.IsNullOrEmpty(vm.IconName))
                UnityUtils.ChangeImageSprite(_icon, await ImageCacheService.Instance.LoadTexture2DFromServer(vm.IconName));
        }
    }
}
