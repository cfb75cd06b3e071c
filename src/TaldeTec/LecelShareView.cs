/*
 * Fills and shows a shareable card for a played level. The card holds the player's name, avatar
 * and today's date, the level's icon, name, get time and a percentage, and a count for each figure
 * type. ShowShare starts several async void loaders without awaiting them, so the view turns
 * active at once and each text fills in when its own request returns. Init must run first because
 * every loader writes to the references it caches. The share panel is created once under the
 * bottom object and captures the frame's area of the screen; its back action hides this view.
 */
using System;
using Assets.Code.Accomplishment.Dto;
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class LecelShareView : MonoBehaviour
    {
        private RectTransform _frameTransform;
        private Image _userIcon;
        private Text _userName;
        private Text _posLevelName;
        private Text _time;

        private Image _levelIcon;
        private Text _levelName;
        private Text _levelGetTime;
        private Text _percentage;

        private Text _buildSum;
        private Text _objectSum;
        private Text _wharfSum;
        private Text _laneSum;

        private SharePanel _sharePanel;
        private GameObject _button;

        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            _frameTransform = refs["Frame"].GetComponent<RectTransform>();
            _userIcon = refs["UserIcon"].GetComponent<Image>();
            _userName = refs["UserName"].GetComponent<Text>();
            _posLevelName = refs["PosLevelName"].GetComponent<Text>();
            _time = refs["Time"].GetComponent<Text>();
            _levelIcon = refs["LevelIcon"].GetComponent<Image>();
            _levelName = refs["LevelName"].GetComponent<Text>();
            _levelGetTime = refs["LevelGetTime"].GetComponent<Text>();
            _percentage = refs["Percentage"].GetComponent<Text>();
            _buildSum = refs["BuildSum"].GetComponent<Text>();
            _objectSum = refs["ObjectSum"].GetComponent<Text>();
            _wharfSum = refs["WharfSum"].GetComponent<Text>();
            _laneSum = refs["LaneSum"].GetComponent<Text>();
            // _button holds the "Bottom" object and is used only as the parent of the share panel.
            _button = refs["Bottom"];
            // iOS和Android的二维码区别设置
            var androidCode = refs["AndroidCode"];
            var iosCode = refs["IosCode"];
            androidCode.SetActive(true);
            iosCode.SetActive(false);
        }

        public void ShowShare(PlayLevelDto dto)
        {
            // 给界面数据赋值
            SetData(dto);
            // These calls run concurrently, so their order here does not set the order in which
            // the fields get filled.
            GetUserInfo();
            GetFigureTypeSum();
            CreateSharePanel();

            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private async void SetData(PlayLevelDto dto)
        {
            _posLevelName.text = "老城厢·" + dto.LevelName;
            var icon = await ImageCacheService.Instance.LoadTexture2DFromServer(dto.MineLevelIcon);
            UnityUtils.ChangeImageSprite(_levelIcon, icon);
            _levelName.text = dto.LevelName;
            _levelGetTime.text = string.Format("({0})", dto.GetTime);
            // Percentage draws a new random offset on every call, so showing the same level twice
            // can give different values.
            _percentage.text = Percentage(dto.Order) + "%";
        }

        private async void GetUserInfo()
        {
            var info = await PersonalInfoService.Instance.GetPersonalInfoNow();
            _userName.text = info.Nickname;
            _time.text = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
            var icon = await ImageCacheService.Instance.GetUserIcon();
            // A missing avatar is only logged; the null texture is still passed on.
            if (icon == null)
            {
                Debug.Log("用户没有设置头像");
            }
            UnityUtils.ChangeImageSprite(_userIcon, icon);
        }

        private async void GetFigureTypeSum()
        {
            var dtos = await FigureService.Instance.GetFigureTypeSum();
            // Types other than the four handled ones are skipped. A repeated type overwrites the
            // earlier sum, and a type missing from the result leaves its text unchanged.
            foreach (var dto in dtos)
            {
                if (dto.Type == FigureType.Building)
                {
                    _buildSum.text = dto.Sum.ToString();
                }
                else if (dto.Type == FigureType.Object)
                {
                    _objectSum.text = dto.Sum.ToString();
                }
                else if (dto.Type == FigureType.Wharf)
                {
                    _wharfSum.text = dto.Sum.ToString();
                }
                else if (dto.Type == FigureType.Lane)
                {
                    _laneSum.text = dto.Sum.ToString();
                }
            }
        }

        /// <summary>
        /// Maps the order 1 to 6 onto a base value and adds a random 0 to 5, because Random.Range
        /// with ints excludes its upper bound. For example, order 3 gives 67 to 72, and any order
        /// outside 1 to 6 gives 0 to 5.
        /// </summary>
        private int Percentage(int n)
        {
            var result = 0;
            switch (n)
            {
                case 1:
                    result = 51;
                    break;
                case 2:
                    result = 59;
                    break;
                case 3:
                    result = 67;
                    break;
                case 4:
                    result = 76;
                    break;
                case 5:
                    result = 85;
                    break;
                case 6:
                    result = 94;
                    break;
            }

            var index = UnityEngine.Random.Range(0, 6);
            result += index;
            return result;
        }

        private async void CreateSharePanel()
        {
            // The panel is built only on the first ShowShare; later calls keep its settings and
            // the rectangle computed then.
            if (_sharePanel == null)
            {
                _sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(_button.transform, true);
                _sharePanel.HasReward = false;
                _sharePanel.OnShare = async () =>
                {
                    return true;
                };
                _sharePanel.ShareCallback = () =>
                {
                };
                _sharePanel.BackAcion = BackAction;
                _sharePanel.HasWeiBo = false;
                // Centres the frame's sizeDelta on the main canvas and adds 95 to y, while the
                // rect size gives width and height. For example, a canvas 1080 wide and a frame
                // 900 wide give x = 90.
                var x = (ScreenUtils.MainCanvasSize.x - _frameTransform.sizeDelta.x) * 0.5f;
                var y = (ScreenUtils.MainCanvasSize.y - _frameTransform.sizeDelta.y) * 0.5f + 95;
                _sharePanel.ShotRect = new Rect(x, y, _frameTransform.rect.width, _frameTransform.rect.height);
            }
        }

        private void BackAction()
        {
            Hide();
        }

    }
}
