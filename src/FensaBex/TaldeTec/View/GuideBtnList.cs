/*
 * Builds a collapsible list of guide buttons from the fixed _guides table, with only the first
 * button visible until the arrow opens the list. Button clicks and ChooseGuideBtnEvent both go
 * through Item_Onclick, which keeps the single chosen button in _curChooseItem. Choosing a button
 * publishes SwitchTopEvent. Choosing the same button again deselects it and publishes route, close
 * and place-list events. The arrow, the close handler and Update share _isListOpen, and
 * SetListState resizes the background and shows or hides each button except the chosen one.
 */
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using TaldeTec;
using uFrame.Kernel;
using UniRx;

namespace FensaBex.TaldeTec.View
{
    public class GuideBtnList : uFrameComponent
    {
        /// <summary>
        /// The button currently switched on, or null. Item_Onclick compares it with the clicked
        /// object to decide whether to select or deselect.
        /// </summary>
        private GuideBtnItem _curChooseItem;
        private RectTransform _listBg;
        private VerticalLayoutGroup _btnParent;
        private float _bgExpandSize;
        private float _bgOrignSize;
        private GameObject _listArrow;
        private bool _isListOpen;
        private Camera _uiCamera;
        private Transform _leftDown;
        private Transform _rightUp;
        private global::TaldeTec.RouteService RouteService;

        private class GuideData
        {
            public PlaceType Type;
            public string Name;
            public string NormalIcon;
            public string ChooseIcon;
        }

        public void Awake()
        {

            RouteService = uFrameKernel.Container.Resolve<global::TaldeTec.RouteService>();
            var refs = GetComponent<GameObjectRef>();
            _listBg = refs["ListBg"].GetComponent<RectTransform>();
            // This is read before any clone exists, so it is the collapsed height that
            // SetListState restores. The expanded height adds (item height + spacing) for each
            // guide after the first: for example, 100 + (80 + 10) × 2 = 280 for three guides.
            _bgOrignSize = _listBg.sizeDelta.y;
            _btnParent = refs["BtnParent"].GetComponent<VerticalLayoutGroup>();
            var btnItemPrefab = refs["BtnItem"];
            var rectTrans = btnItemPrefab.GetComponent<RectTransform>();
            var size = rectTrans.sizeDelta;
            for (var i = 0; i < _guides.Count; i++)
            {
                var item = Instantiate(btnItemPrefab).GetComponent<GuideBtnItem>();
                item.Type = _guides[i].Type;
                item.Name.text = _guides[i].Name;
                item.transform.SetParent(refs["BtnItem"].transform.parent, false);
                // Places clone i at (i + 0.5) item heights, so an 80-unit item gives 40, 120 and
                // 200 for the three guides.
                item.rectTransform().anchoredPosition = new Vector3(0, (i + 0.5f) * size.y);
                // Activating each clone once makes Unity run its Awake, so GuideBtnItem has its
                // ToggleButton before IsOn is used, even on clones hidden on the next line.
                item.gameObject.SetActive(true);
                SetIcon(item.Normal, _guides[i].NormalIcon);
                SetIcon(item.Choose, _guides[i].ChooseIcon);
                EventTriggerListener.Get(item.gameObject).OnClick += Item_Onclick;
                item.gameObject.SetActive(i == 0);
                _btnList.Add(item);
                // Keyed by Type so the ChooseGuideBtnEvent handler can find a button from its
                // category. Add throws if two guides share a Type.
                _btnGos.Add(item.Type, item.gameObject);
            }
            //展开列表后的大小
            _bgExpandSize = (size.y + _btnParent.spacing)  * (_guides.Count - 1) + _listBg.sizeDelta.y;
            _listArrow = refs["Arrow"];
            _leftDown = refs["LeftDown"].transform;
            _rightUp = refs["RightUp"].transform;
            EventTriggerListener.Get(_listArrow).OnClick += SetBtnList;
            EventTriggerListener.Get(refs["SearchBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<SearchGui>();
            };
            this.OnEvent<ChooseGuideBtnEvent>().Subscribe(p =>
            {
                // A category without a guide button (search's rent, photo and online) switches the map directly.
                if (!_btnGos.ContainsKey(p.Type))
                {
                    this.Publish(new SwitchTopEvent() { topPlane = (int)p.Type });
                    return;
                }
                var btn=_btnGos[p.Type];
                // While the list is collapsed, only the requested button is left visible and
                // switched on, so it fills the single visible slot before Item_Onclick runs.
                if (!_isListOpen)
                {
                    foreach (var item in _btnGos)
                    {
                        var go = item.Value.GetComponent<GuideBtnItem>();
                        go.IsOn = item.Key == p.Type;
                        item.Value.SetActive(item.Key == p.Type);
                    }
                }
                // If the requested type is already _curChooseItem, Item_Onclick treats this as a
                // second click and deselects it.
                Item_Onclick(btn);
            }).DisposeWith(this);
            this.OnEvent<CloseGuideListEvent>().Subscribe(p =>
            {
                if (_isListOpen)
                {
                    _isListOpen = !_isListOpen;
                    SetListState(_isListOpen);
                }
                if (p.IsClearChooseState)
                {
                    foreach (var btn in _btnList)
                    {
                        btn.IsOn = false;
                    }
                }
            }).DisposeWith(this);
            this.OnEvent<CancleGuideListChooseEvent>().Subscribe(p =>
            {
                // Switches off and forgets the chosen button without publishing anything, unlike a
                // second click in Item_Onclick.
                if (_curChooseItem != null)
                {
                    _curChooseItem.IsOn = false;
                }

                _curChooseItem = null;
            }).DisposeWith(this);
            _uiCamera = CameraHelper.Instance.UiCamera;
        }

        private readonly List<GuideData> _guides = new List<GuideData>
        {
            new GuideData
            {
                Type = PlaceType.Place,
                Name = "景点",
                NormalIcon = "Main_Guide_Scene_UnChoose",
                ChooseIcon = "Main_Guide_Scene_Choose"
            },
            new GuideData
            {
                Type = PlaceType.Toilet,
                Name = "公厕",
                NormalIcon = "Main_Guide_Toile_UnChoose",
                ChooseIcon = "Main_Guide_Toile_Choose"
            },
            new GuideData
            {
                Type = PlaceType.Traffic,
                Name = "交通",
                NormalIcon = "Main_Guide_Traffic_UnChoose",
                ChooseIcon = "Main_Guide_Traffic_Choose"
            }
        };
        private readonly List<GuideBtnItem> _btnList = new List<GuideBtnItem>();
        private readonly Dictionary<PlaceType, GameObject> _btnGos = new Dictionary<PlaceType, GameObject>();
        
        ///<summary>
        ///设置icon
        ///</summary>
        private async void SetIcon(Image image, string icon)
        {
            // The texture may finish loading after Awake has returned, so the icon can appear
            // later than its button.
            var texture2d = await ResourceService.Instance.LoadTexture2DAsync(icon);
            UnityUtils.ChangeImageSprite(image, texture2d);
            image.SetNativeSize();
        }

        private void Item_Onclick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");

            if (_curChooseItem != null)
            {
                _curChooseItem.IsOn = false;
            }

            // A click on the already chosen button deselects it: the main route is selected, the
            // list closes with every toggle cleared, and the place list button is shown again.
            if (_curChooseItem != null && _curChooseItem.gameObject == obj)
            {
                _curChooseItem = null;

                this.Publish(new ClickSelectPathEvent() { RouteId = RouteService.GetMainRouteId() });
                this.Publish(new CloseGuideListEvent() { IsClearChooseState = true });
                this.Publish(new SetPlaceListBtnActiveEvent(){IsHide = false});
                return;
            }

            var item = obj.GetComponent<GuideBtnItem>();
            item.IsOn = true;
            this.Publish(new SwitchTopEvent() { topPlane = (int)item.Type });
            _curChooseItem = item;
        }

        private void SetBtnList(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            _isListOpen = !_isListOpen;
            SetListState(_isListOpen);
        }

        /// <summary>
        /// When close is true, this sets the expanded height, turns the arrow 180 degrees and shows
        /// every button except the chosen one. When it is false, it restores the collapsed height
        /// and hides those buttons. The chosen button is never touched here.
        /// </summary>
        private void SetListState(bool close)
        {
            var size = _listBg.sizeDelta;
            size.y = close ? _bgExpandSize : _bgOrignSize;
            _listBg.sizeDelta = size;
            _listArrow.transform.eulerAngles = Vector3.forward * (close ? 180 : 0);
            var num = 0;
            for (var i = 0; i < _btnList.Count; i++)
            {
                if (_btnList[i] != _curChooseItem)
                {
                    _btnList[i].gameObject.SetActive(close);
                    num++;
                }
            }

            // num equals the count only when no button is chosen, and then the first button is
            // kept visible. For example, with three buttons and nothing chosen, collapsing hides
            // all three and this line shows button 0 again.
            if (num == _btnList.Count)
            {
                _btnList[0].gameObject.SetActive(true);
            }
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0) && _isListOpen)
            {
                // The screen point keeps _leftDown's z as its depth. Any click outside the
                // axis-aligned box between the two corners then publishes CloseGuideListEvent.
                var pos = _leftDown.position;
                pos.x = Input.mousePosition.x;
                pos.y = Input.mousePosition.y;
                var mousePoint = _uiCamera.ScreenToWorldPoint(pos);
                if (mousePoint.x < _leftDown.position.x || mousePoint.y < _leftDown.position.y ||
                    mousePoint.x > _rightUp.position.x || mousePoint.y > _rightUp.position.y)
                {
                    AudioManager.Instance.PlayAudio("exit");
                    this.Publish(new CloseGuideListEvent());
                }
            }
        }
    }
}
