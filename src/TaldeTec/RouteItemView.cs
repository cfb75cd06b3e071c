/*
 * Shows one route row from a RouteItemViewModel pushed in by SetData rather than through bindings.
 * Parts are shown or hidden by scaling them to one or zero. SetData stores the route id and the
 * chosen flag in the base-class fields that the detail button and click handling read later, so it
 * must run before either is used. The detail button opens ThemeGui for the current route, while a
 * click on the row raises OnCilck only when the row is not already chosen.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    // DONT CHANGE CLASS NAME 
    public class RouteItemView : RouteItemViewBase, IPointerClickHandler
    {

        [SerializeField] private GameObject _unChooseGo;
        [SerializeField] private GameObject _chooseGo;
        [SerializeField] private Text _routeName;
        [SerializeField] private Text _processShow;
        [SerializeField] private Text _intro;
        [SerializeField] private Text _placeCount;
        [SerializeField] private Text _time;

        [SerializeField] private GameObject _detailBtnGo;

        [SerializeField] private GameObject _hasValueGo;
        [SerializeField] private GameObject _hasNoValueGo;

        [SerializeField] private GameObject _placeGo;
        [SerializeField] private GameObject _timeGo;

        [SerializeField] private Color _chooseColor;
        [SerializeField] private Color _unChooseColor;
        
        public Action OnCilck;

        private RouteItemViewModel _itemViewModel;
        /// <summary>
        /// The handler reads _RouteId when it is clicked, not when it is registered, so it opens
        /// the route most recently set by SetData.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            
            //? 详情按钮
            EventTriggerListener.Get(_detailBtnGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<ThemeGui>(_RouteId);
            };
        }
        
        

        //? 设置路线数据，因为不发生数据变化，所以不做绑定
        public void SetData(RouteItemViewModel vm)
        {
            ViewModelObject = vm;

            // RouteType 2 or 3 hides the place count, time and detail button, and 1 shows them.
            // Any other value leaves them at whatever scale an earlier call set.
            if (vm.RouteType == 2 || vm.RouteType == 3)
            {
                _placeGo.transform.localScale = Vector3.zero;
                _timeGo.transform.localScale = Vector3.zero;
                _detailBtnGo.transform.localScale = Vector3.zero;
                
            }
            else if(vm.RouteType == 1)
            {
                _placeGo.transform.localScale = Vector3.one;
                _timeGo.transform.localScale = Vector3.one;
                _detailBtnGo.transform.localScale = Vector3.one;
            }

            _RouteId = vm.RouteId;
            _routeName.text = vm.Name;
            _intro.text = vm.Intro;
            _processShow.text = vm.Process;
            _time.text = vm.Time;
            _placeCount.text = vm.PlaceCount.ToString();
            
            _IsChoose = vm.IsChoose;
            // A chosen row tints the name and progress text with _chooseColor and swaps the
            // markers, so exactly one of the chosen and unchosen markers is visible.
            _routeName.color = _IsChoose ? _chooseColor : _unChooseColor;
            _processShow.color = _IsChoose ? _chooseColor : _unChooseColor;
            _unChooseGo.transform.localScale = _IsChoose ? Vector3.zero : Vector3.one;
            _chooseGo.transform.localScale = !_IsChoose ? Vector3.zero : Vector3.one;
            //? 路线中是否包含该地点
            _hasValueGo.transform.localScale = _RouteId < 0 ? Vector3.zero : Vector3.one;
            // A negative id, for example -1, hides the value marker and shows this no-value one;
            // an id of zero or more does the reverse.
            _hasNoValueGo.transform.localScale = _RouteId < 0 ? Vector3.one : Vector3.zero;
        }
        
        
        //触摸选中
        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks on the already chosen row are ignored, and with no OnCilck subscriber the
            // click is simply dropped.
            if (_IsChoose) return;
            if(OnCilck==null)return;
            OnCilck();
            
        }
        
    }
}
