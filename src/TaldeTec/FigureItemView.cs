/*
 * One slot in the figure grid. SetViewModel fills it from a FigureItemViewModel. A click opens
 * FigureDetailGui for that figure, and for an obtained but unchecked figure it sends the figure id
 * as a check command to whichever KnapsacksView or PathKnapsacksView was assigned.
 */
namespace TaldeTec {
    using System;
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;

    public class FigureItemView : FigureItemViewBase
    {
        [HideInInspector]
        public PathKnapsacksView PathKnapsacksView;
        [HideInInspector]
        public KnapsacksView KnapsacksView;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Material _gray;
        [SerializeField]
        private GameObject _redPoint;

        public void Awake()
        {
            EventTriggerListener.Get(_icon.gameObject).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("view_figures");
                // An unobtained figure opens the detail window with an extra false argument, while
                // an obtained one uses the two-argument form.
                if (!FigureItem.IsObtain)
                {
                    GuiManager.Instance.Open<FigureDetailGui>(
                        FigureItem.FigureId, 
                        FigureItem.ExploreId,
                        false);
                }
                else
                {
                    GuiManager.Instance.Open<FigureDetailGui>(
                        FigureItem.FigureId, 
                        FigureItem.ExploreId);
                }
                
                
                    
                if (FigureItem.IsObtain && !FigureItem.IsCheck)
                {
                    KnapsacksView?.ExecuteFigureCheck(FigureItem.FigureId);
                    PathKnapsacksView?.ExecutePathFigureCheck(FigureItem.FigureId);
                }
            };
        }

        public async void SetViewModel(FigureItemViewModel vm)
        {
            ViewModelObject = vm;
            _NameInput.text = vm.Name;
            // An unobtained figure is drawn with the gray material; null puts back the Image's
            // default material.
            _icon.material = vm.IsObtain ? null : _gray;
            _redPoint.transform.localScale = vm.IsObtain && !vm.IsCheck ? Vector3.one : Vector3.zero;
            
            if (!string.IsNullOrEmpty(vm.BackIcon))
            {
                var image = _icon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(vm.BackIcon);
                // Another SetViewModel call may reuse this slot while the texture loads. In that
                // case the late texture is dropped, so it cannot overwrite the newer item's icon.
                if (!ReferenceEquals(ViewModelObject, vm))
                {
                    return;
                }
                UnityUtils.ChangeImageSprite(image, texture);
                _icon.SetNativeSize();
            }
        }
    }
}
