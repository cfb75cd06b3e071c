/*
 * One level tile that shows a level's name and icon, turns gray while the level is not obtained,
 * and reports clicks with the level data it was given. Awake caches named children and hooks the
 * tile's own click. SetData stores the dto later passed to Click, SetName loads the visuals, and
 * SetAction picks the obtained or locked look and decides whether clicks go through.
 */
using System;
using Assets.Code.Accomplishment.Dto;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class LevelItem : MonoBehaviour
    {
        public Action<PlayLevelDto> Click;
        public Material Gray;

        private Image _icon;
        private GameObject _nameImage;
        private Text _nameText;
        private GameObject _nameHaveBg;
        private GameObject _nameNotHaveBg;
        private GameObject _haveObj;
        private GameObject _notHaveObj;
        private PlayLevelDto _levelDto;

        private bool _isClick;

        public void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            _icon = refs["Icon"].GetComponent<Image>();
            _nameImage = refs["NameImage"];
            _nameText = refs["NameText"].GetComponent<Text>();
            _nameHaveBg = refs["NameImageBG"];
            _nameNotHaveBg = refs["NameNotHaveBG"];
            _haveObj = refs["Have"];
            _notHaveObj = refs["NotHave"];
            // Clicks are ignored until SetAction enables them. The dto passed on is whatever
            // SetData stored last, which is null if SetData was never called.
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                if (_isClick)
                {
                    if (Click != null)
                    {
                        Click(_levelDto);
                    }

                }
            };
        }

        public void SetData(PlayLevelDto dto)
        {
            _levelDto = dto;
        }

        public async void SetName(LevelNameDto dto)
        {
            _nameText.text = dto.Name;
            _nameImage.GetComponent<Text>().text = dto.Name;
            var ico = await ImageCacheService.Instance.LoadTexture2DFromServer(dto.Icon);
            UnityUtils.ChangeImageSprite(_icon, ico);
            // SetNativeSize resizes the icon to the loaded texture, so the tile's layout follows
            // the size of the image from the server.
            _icon.SetNativeSize();
        }

        public void SetAction(bool isGet, Color color, bool isClick = true)
        {
            _haveObj.SetActive(isGet);
            _notHaveObj.SetActive(!isGet);
            // Both name backgrounds are checked before use, so a tile without them still toggles
            // its other parts.
            if (_nameHaveBg)
            {
                _nameHaveBg.SetActive(isGet);
            }
            if (_nameNotHaveBg)
            {
                _nameNotHaveBg.SetActive(!isGet);
            }

            _icon.material = isGet ? null : Gray;
            _nameImage.SetActive(isGet);
            _nameText.gameObject.SetActive(!isGet);
            _isClick = isClick;
        }
    }
}
