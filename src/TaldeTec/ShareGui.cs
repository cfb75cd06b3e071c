/*
 * Builds a shareable card from a picture, today's date, the user icon and info, explore info and
 * optional child panels. Init caches UI parts and loads a SharePanel whose screenshot rectangle
 * covers the share frame. SetArgs fills the card from its arguments each time the screen is shown.
 * OpenOtherUi lazily creates a child panel per ShareFatherType under OtherUi and shows one at a
 * time, and Close runs BackCallback. _childsMap and _lastShareFatherType are the state shared
 * between OpenOtherUi and SetArgs.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ShareGui:BaseGui
    {
        public UserIconView UserIconView;
        public UserInfoView UserInfoView;
        public ExploreInfoView ExploreInfoView;

        private RectTransform _shareBgRect;
        private Image _shareImage;
        private Text _time;
        private Transform _otherUiParent;

        private ShareFatherType _lastShareFatherType;
        /// <summary>
        /// Holds only types whose panel was actually created; ArPhoto and None never get an entry.
        /// </summary>
        private readonly Dictionary<ShareFatherType, uFrame.Kernel.uFrameComponent> _childsMap = new Dictionary<ShareFatherType, uFrame.Kernel.uFrameComponent>();

        public Action BackCallback;


        public override void Init()
        {
            base.Init();
            ExploreInfoView.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<ExploreInfoController>().Create("ExploreInfo");
            var uiRef = GetComponent<GameObjectRef>();
            _otherUiParent = uiRef["OtherUi"].transform;
            _time = uiRef["Time"].GetComponent<Text>();
            _shareBgRect = uiRef["ShareFrame"].GetComponent<RectTransform>();
            _shareImage = uiRef["ShareImage"].GetComponent<Image>();
            CreateSharePanel(uiRef);
            uiRef["AndroidIcon"].SetActive(true);
            uiRef["IosIcon"].SetActive(false);
            
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Hides the child panel left open from a previous showing; _lastShareFatherType starts
            // as None, which has no entry.
            if (_childsMap.ContainsKey(_lastShareFatherType))
                _childsMap[_lastShareFatherType].gameObject.SetActive(false);
            _time.text = $"{DateTime.Now.Date.Month}月{DateTime.Now.Date.Day}日";
            if (args.Length>0)
                if (args[0]!=null)
                {
                    // These are exact type checks, so subclasses of Image, Sprite or Texture2D
                    // match none of the branches; SetNativeSize still runs for any non-null
                    // args[0].
                    if (args[0].GetType()==typeof(Image))
                    {
                        var image = args[0] as Image;
                        _shareImage.overrideSprite = image.overrideSprite;
                    }
                    else if (args[0].GetType()==typeof(Sprite))
                    {
                        var sprite = (Sprite) args[0];
                        _shareImage.overrideSprite = sprite;
                    }
                    else if (args[0].GetType()==typeof(Texture2D))
                    {
                        var texture2D = (Texture2D) args[0];
                        _shareImage.ChangeImageSprite(texture2D);
                    }

                    _shareImage.SetNativeSize();
                }

            
            UserIconView.RefreshData();
            UserInfoView.UserInfo?.ExecuteGetUserInfo();

            // The optional second argument is the explore id, which must unbox to int.
            if(args.Length>1)
                ExploreInfoView.ExecuteRefresh((int)args[1]);

        }

        public override void Close()
        {
            base.Close();
            // Runs after base.Close; if it is null, nothing is called.
            BackCallback?.Invoke();

        }

        /// <summary>
        /// Called as async void from Init, so the panel and its ShotRect appear some time after
        /// Init returns; sharing always reports success and gives no reward.
        /// </summary>
        private async void CreateSharePanel(GameObjectRef refs)
        {
            var sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(refs["Bottom"].transform);
            sharePanel.HasReward = false;
            sharePanel.OnShare = async () =>true;
            sharePanel.ShareCallback = () => { };
            sharePanel.BackAcion = ()=>
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            };
            // Centers the frame on the canvas with 90 added on y; e.g. a 1080x1920 canvas and a
            // 900x1400 frame give x=90 and y=260+90=350.
            var screenX = ScreenUtils.MainCanvasSize.x;
            var recetX = _shareBgRect.sizeDelta.x;
            var x = (screenX - recetX) * 0.5f;
            var screenY = ScreenUtils.MainCanvasSize.y;
            var recetY = _shareBgRect.sizeDelta.y;
            var y = (screenY - recetY) * 0.5f + 90;
            sharePanel.ShotRect = new Rect(x,y,_shareBgRect.rect.width,_shareBgRect.rect.height);
        }

        public enum ShareFatherType
        {
            None = 0,
            FigureShare,
            ArPhoto
        }

        public async void OpenOtherUi(ShareFatherType type, params object[] parameter)
        {
            // Creation is awaited, so the show/hide steps below run only after the new panel
            // exists.
            if (!_childsMap.ContainsKey(type))
            {
                var obj = new GameObject(type.ToString());
                obj.transform.SetParent(_otherUiParent);
                var rectTransform = obj.AddComponent<RectTransform>();
                rectTransform.anchoredPosition = Vector2.zero;
                rectTransform.localScale = Vector3.one;
                uFrame.Kernel.uFrameComponent go = null;
                
                switch (type)
                {
                    case ShareFatherType.FigureShare:
                        go = await GuiManager.Instance.CreateUIGameObject<FigureShareInfoView>(obj.transform);
                        break;
                    case ShareFatherType.ArPhoto:
                        break;
                    default:
                        break;
                }

                if(go!=null)
                    _childsMap.Add(type,go);
            }


            // Keeps only one child panel visible: the previous type is hidden before the requested
            // one receives parameter and is shown.
            if (type!=_lastShareFatherType && _childsMap.ContainsKey(_lastShareFatherType))
            {
                _childsMap[_lastShareFatherType].gameObject.SetActive(false);
            }
            if(_childsMap.ContainsKey(type))
            {
                _childsMap[type].SetData(parameter);
                _childsMap[type].gameObject.SetActive(true);
            }
            
            // Recorded even when no panel exists for type, so SetArgs and the next call look up
            // this type.
            _lastShareFatherType = type;
        }
    }
}
